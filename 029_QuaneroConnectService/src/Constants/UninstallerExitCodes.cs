/*
 * Codes reported when uninstallation ends: 0 for success, and a distinct nonzero value for each
 * failing step or a general failure.
 */
namespace Quanero.ConnectService.Constants;

public static class UninstallerExitCodes
{
    public const int Success = 0;
    public const int FontRegisterFailure = 1;
    public const int CommonFailure = 2;
    public const int PluginCleanUpFailure = 3;
    public const int MFEPCleanUpFailure = 4;
    public const int AppTerminationFailure = 5;
    public const int WorkspaceDeletionFailure = 6;
}
