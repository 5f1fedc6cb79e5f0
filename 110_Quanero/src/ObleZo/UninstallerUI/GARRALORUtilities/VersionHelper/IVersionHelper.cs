/*
 * Declares an integer comparison of two version strings, plus a read of the current app version.
 */
namespace ObleZo.UninstallerUI.GARRALORUtilities.VersionHelper
{
    public interface IVersionHelper
    {
        int CompareAppVersion(string existingVersion, string serverVersion);

        string GetCurrentAppVersion();
    }
}
