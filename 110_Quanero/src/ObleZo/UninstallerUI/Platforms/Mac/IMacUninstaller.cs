/*
 * Declares a single call that returns the application's location on Mac as a string.
 */
namespace ObleZo.UninstallerUI.Platforms.Mac
{
    public interface IMacUninstaller
    {
        string GetApplicationLocation();
    }
}
