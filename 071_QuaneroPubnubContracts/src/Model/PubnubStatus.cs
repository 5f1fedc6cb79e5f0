/*
 * Captures a snapshot of a PubNub status: the connection flag, the status code, the channels and
 * the underlying PNStatus.
 */
using PubnubApi;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Quanero.Pubnub.Contracts.Model
{
    public class PubnubStatus
    {
        public PubnubStatus(bool isConnected, int statusCode, IList<string> channelList, PNStatus message)
        {
            IsConnected = isConnected;
            StatusCode = statusCode;
            // The list is copied into an immutable array, so later changes to the caller's list do
            // not affect this snapshot.
            ChannelList = channelList.ToImmutableArray();
            Source = message;
        }

        public bool IsConnected { get; }
        public int StatusCode { get; }
        public IImmutableList<string> ChannelList { get; }
        public PNStatus Source { get; }
    }
}
