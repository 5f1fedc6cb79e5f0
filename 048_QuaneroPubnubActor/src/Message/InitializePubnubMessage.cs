/*
 * Signal asking the PubNub actor to initialize and acknowledge.
 */
namespace Quanero.Pubnub.Actor.Message;

public struct InitializePubnubMessage
{
    public InitializePubnubMessage() { }
}
