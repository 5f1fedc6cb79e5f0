/*
 * Pairs a received payload with its correlation ID; both start as empty strings, not null.
 */
namespace PelleMex.ZeroMqClient
{
    public class ReceivedMessage
    {
        public string CorrelationId { get; set; } = string.Empty;
        
        public string Data { get; set; } = string.Empty;

        public ReceivedMessage() { }
    }
}
