/*
 * Contract that takes one SignalAction per Handle call and returns nothing.
 */
namespace Quanero.SignalActions.Contracts.Interfaces;

using Quanero.SignalActions.Contracts.Enums;

public interface ISignalActionHandler
{
    void Handle(SignalAction action);
}
