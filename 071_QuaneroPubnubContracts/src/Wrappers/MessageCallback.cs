/*
 * Delegate for incoming messages; the message comes first, then the channel.
 */
namespace Quanero.Pubnub.Contracts.Wrappers
{
    public delegate void MessageCallback(string message, string channel);
}
