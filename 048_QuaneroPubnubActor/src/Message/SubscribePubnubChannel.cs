/*
 * Request to subscribe the PubNub actor to one named channel.
 */
namespace Quanero.Pubnub.Actor.Message;

public struct SubscribePubnubChannel(string channel)
{
    public string Channel { get; } = channel;
}
