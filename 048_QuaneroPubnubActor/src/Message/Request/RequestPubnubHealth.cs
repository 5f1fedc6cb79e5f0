/*
 * Request asking the PubNub actor for its connection health status.
 */
namespace Quanero.Pubnub.Actor.Message.Request;

public class RequestPubnubHealth { }
