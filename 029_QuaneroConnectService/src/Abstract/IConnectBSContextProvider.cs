/*
 * Declares a shared context exposing the run mode and an initialization state, with the time of
 * its last change, a setter, and a change event carrying the new state.
 */
using Quanero.ConnectService.Enums;
using Microsoft.Extensions.Configuration;

namespace Quanero.ConnectService.Abstract;

public interface IConnectBSContextProvider
{
    public ApplicationMode Mode { get; }
    public ApplicationState State { get; }
    public DateTime StateModifiedAt { get; }
    public event EventHandler<ApplicationState> ApplicationStateChanged;
    public void SetApplicationState(ApplicationState newState);
}
