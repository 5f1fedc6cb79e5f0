/*
 * Status snapshot that maps each channel name to a connected flag. The caller's dictionary
 * reference is stored as given, not copied.
 */
namespace ObleZo.Actor.Core.Messages.Pubnub;

public class PubnubServiceStatus
{
    public IDictionary<string, bool> ChannelConnectStatuses { get; }

    public PubnubServiceStatus(IDictionary<string, bool> channelConnectStatus)
    {
        ChannelConnectStatuses = channelConnectStatus;
    }
}
