/*
 * Reply flag telling whether a channel unsubscribe request succeeded.
 */
namespace Quanero.Pubnub.Actor.Message;

public struct UnsubscribePubnubChannelResponseMessage
{
    public bool IsSuccess { get; set; }
    public UnsubscribePubnubChannelResponseMessage(bool isSuccess) => IsSuccess = isSuccess;
}
