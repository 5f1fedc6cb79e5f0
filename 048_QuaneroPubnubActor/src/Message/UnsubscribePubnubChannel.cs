/*
 * Request to unsubscribe the PubNub actor from one named channel.
 */
namespace Quanero.Pubnub.Actor.Message;

public struct UnsubscribePubnubChannel(string channel)
{
    public string Channel { get; } = channel;
}
