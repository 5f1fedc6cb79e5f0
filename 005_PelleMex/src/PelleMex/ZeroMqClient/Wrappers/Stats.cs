/*
 * Unsigned 64-bit counters for messages sent and received and for send and receive errors.
 */
using PelleMex.ZeroMqClient;

namespace PelleMex.ZeroMqClient.Wrappers
{
    public struct Stats
    {
        public ulong MessagesSent { get; set;}
        
        public ulong MessagesReceived { get; set; }
        
        public ulong SendErrors { get; set; }
        
        public ulong RecvErrors { get; set; }

    }
}
