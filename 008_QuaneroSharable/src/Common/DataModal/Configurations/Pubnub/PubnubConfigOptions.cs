namespace Quanero.Sharable.Common.DataModal.Configurations.Pubnub;

/// <summary>
/// "Pubnub" section: subscribe key and origin host of the PubNub service.
/// </summary>
public class PubnubConfigOptions
{
    public string SubscribeKey { get; set; }
    public string Origin { get; set; }
}
