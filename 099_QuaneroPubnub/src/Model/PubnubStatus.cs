/*
 * Read-only snapshot of a connection status, handed to status callbacks.
 */
using System.Collections.Immutable;

namespace Quanero.Pubnub.Model
{
    public class PubnubStatus
    {
        public bool IsConnected { get; }
        public int StatusCode { get; }
        public IImmutableList<string> ChannelList { get; }
        public PubnubStatus(bool isConnected, int statusCode, IList<string> channelList)
        {
            IsConnected = isConnected;
            StatusCode = statusCode;
            // Copies the list, so later changes to the caller's list do not show here.
            ChannelList = ImmutableArray.ToImmutableArray(channelList);
        }
    }
}
