/*
 * Declares Mac uninstall operations: removing the app and reporting its location as a string.
 */
using System.Security.AccessControl;

namespace Quanero.UninstallerUI.Platforms.Mac
{
    public interface IMacUninstaller
    {
        void UninstallApp();
        string GetApplicationLocation();
    }
}
