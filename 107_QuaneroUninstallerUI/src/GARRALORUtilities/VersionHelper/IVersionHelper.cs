/*
 * Declares reading the current app version and comparing an existing version with a server version
 * as an int.
 */
namespace Quanero.UninstallerUI.GARRALORUtilities.VersionHelper
{
    public interface IVersionHelper
    {
        public string GetCurrentAppVersion();

        public int CompareAppVersion(string existingVersion, string serverVersion);
    }
}
