/*
 * Names three application modes, which a context provider exposes and platform handlers receive.
 */
namespace ObleZo.UninstallerUI.Enums
{
    public enum ApplicationMode { UPDATER, UNINSTALLER, LAUNCH }
}
