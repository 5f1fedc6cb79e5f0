/*
 * Works out the application mode once from the command-line switches. It also holds a mutable
 * application state that raises ApplicationStateChanged only when the state actually changes.
 * StateModifiedAt records the UTC time of construction and of each later state change.
 */
using Quanero.ConnectService.Abstract;
using Quanero.ConnectService.Enums;

namespace Quanero.ConnectService.Concrete;

public class ConnectBSContextProvider : IConnectBSContextProvider
{
    //// Application mode switches
    private const string SWITCH_SERVICE = "--service";
    private const string SWITCH_LAUNCHER = "--launcher";
    private const string SWITCH_UNINSTALLER = "--uninstaller";
    private const string SWITCH_STARTUP = "--startup";
    private const string SWITCH_SETUP = "--setup";
    private const string SWITCH_LOGON = "--logon";

    private const ApplicationMode DEFAULT_MODE = ApplicationMode.SERVICE;

    public ConnectBSContextProvider(IList<string> commandLineArgs)
    {
        Mode = GetApplicationMode(commandLineArgs);
        StateModifiedAt = DateTime.UtcNow;
    }

    public ApplicationMode Mode { get; }
    public ApplicationState State { get; private set; }

    public DateTime StateModifiedAt { get; private set; }

    public event EventHandler<ApplicationState>? ApplicationStateChanged;

    public void SetApplicationState(ApplicationState newState)
    {
        // Setting the current state again is a no-op, so neither the timestamp nor the event
        // changes.
        if (State != newState)
        {
            State = newState;
            StateModifiedAt = DateTime.UtcNow;
            ApplicationStateChanged?.Invoke(this, newState);
        }
    }

    private static ApplicationMode GetApplicationMode(IList<string> args)
    {
        // The first argument that matches a switch decides the mode, and arguments are compared in
        // lower case. For the arguments --foo, --LOGON, --service the result is UserLogon.
        // Unmatched or empty arguments give SERVICE.
        foreach (var arg in args)
        {
            switch (arg.ToLowerInvariant())
            {
                case SWITCH_SERVICE:
                    return ApplicationMode.SERVICE;

                case SWITCH_LAUNCHER:
                    return ApplicationMode.LAUNCHER;

                case SWITCH_UNINSTALLER:
                    return ApplicationMode.UNINSTALLER;

                case SWITCH_STARTUP:
                    return ApplicationMode.STARTUP;

                case SWITCH_SETUP:
                    return ApplicationMode.SETUP;

                case SWITCH_LOGON:
                    return ApplicationMode.UserLogon;
            }
        }

        return DEFAULT_MODE;
    }
}
