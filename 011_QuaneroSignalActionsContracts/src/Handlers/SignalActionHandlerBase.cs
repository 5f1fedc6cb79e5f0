using Microsoft.Extensions.Logging;
using Quanero.SignalActions.Contracts.Enums;
using Quanero.SignalActions.Contracts.Interfaces;

namespace Quanero.SignalActions.Handlers;

/// <summary>
/// Dispatches one signal action to the matching Handle method; the service supplies what each
/// action does.
/// </summary>
public abstract class SignalActionHandlerBase : ISignalActionHandler
{
    protected ILogger Logger { get; }

    protected SignalActionHandlerBase(ILogger logger)
    {
        Logger = logger;
    }

    public void Handle(SignalAction action)
    {
        Logger.LogInformation("Handling signal action {Action}", action);
        // An action runs at most one handler per call.
        switch (action)
        {
            case SignalAction.LogoutUser:
                HandleLogoutUser();
                break;
            case SignalAction.RemoveUserWorkspace:
                HandleRemoveUserWorkspace();
                break;
            case SignalAction.RefreshToken:
                HandleRefreshToken();
                break;
            case SignalAction.RefreshUserInfo:
                HandleRefreshUserInfo();
                break;
            case SignalAction.RefreshNetworkStatus:
                HandleRefreshNetworkStatus();
                break;
            // Any value without a case is logged, not thrown.
            default:
                Logger.LogWarning("No handler for signal action {Action}", action);
                break;
        }
    }

    /// <summary>
    /// Each abstract method below handles one action.
    /// </summary>
    protected abstract void HandleLogoutUser();
    protected abstract void HandleRemoveUserWorkspace();
    protected abstract void HandleRefreshToken();
    protected abstract void HandleRefreshUserInfo();
    protected abstract void HandleRefreshNetworkStatus();
}
