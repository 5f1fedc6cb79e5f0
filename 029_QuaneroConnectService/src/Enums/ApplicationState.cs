/*
 * Initialization stages exposed as IConnectBSContextProvider.State, declared from not started to
 * done.
 */
namespace Quanero.ConnectService.Enums;

public enum ApplicationState
{
    NotInitialized,
    Initializing,
    Initialized
}
