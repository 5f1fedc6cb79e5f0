/*
 * Shape of an incoming message payload: a method name plus its arguments.
 */
namespace Quanero.Pubnub.Model
{
    public class PubnubMessage
    {
        public string? Method { get; set; }
        public List<object>? Args { get; set; }
    }
}
