namespace Quanero.Actor.Message.Interface.Fsm;

/// <summary>
/// Marks the data a state machine (login, logout) holds between its states.
/// </summary>
public interface IData
{
}
