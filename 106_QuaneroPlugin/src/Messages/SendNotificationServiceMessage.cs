namespace Quanero.Plugin;

/// <summary>
/// Payload of the application launch and terminate events sent to the server: the process (bundle
/// identifier) the app helper reported.
/// </summary>
public class SendNotificationServiceMessage(string processName)
{
    public string ProcessName { get; } = processName;
}
