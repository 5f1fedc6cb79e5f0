/*
 * Modes the process can run in, exposed as IConnectBSContextProvider.Mode.
 */
namespace Quanero.ConnectService.Enums;

public enum ApplicationMode
{
    SERVICE,
    LAUNCHER,
    UNINSTALLER,
    STARTUP,
    SETUP,
    UserLogon
}
