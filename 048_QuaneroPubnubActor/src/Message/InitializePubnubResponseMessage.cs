namespace Quanero.Pubnub.Actor.Message;

/// <summary>
/// The empty reply to InitializePubnubMessage, sent once the actor is ready.
/// </summary>
public struct InitializePubnubResponseMessage
{
    public InitializePubnubResponseMessage() { }
}
