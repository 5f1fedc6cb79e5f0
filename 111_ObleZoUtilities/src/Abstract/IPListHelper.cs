namespace ObleZo.Utilities.Abstract;

/// <summary>
/// launchd folders and jobs of the product (macOS).
/// </summary>
public interface IPListHelper
{
    string SystemLaunchAgentsDir { get; }

    string LaunchDaemonsDir { get; }

    /// <summary>
    /// Stops the launch agent of the plist in the GUI session of the user with this uid.
    /// </summary>
    void UnloadLaunchAgent(string plistPath, int uid);

    /// <summary>
    /// Stops the system launch daemon of the plist.
    /// </summary>
    void UnloadLaunchDaemon(string plistPath);
}
