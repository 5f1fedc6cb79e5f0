/*
 * Keeps the "--logon" command-line switch text in one shared constant.
 */
namespace Quanero.connectMonitor;

public static class ConnectMonitorCommandLine
{
    public const string LogonSwitch = "--logon";
}
