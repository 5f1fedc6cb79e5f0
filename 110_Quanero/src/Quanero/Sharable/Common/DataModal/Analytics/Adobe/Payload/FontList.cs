namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    /// <summary>
    /// Represent a font list of an analytics event (held by AdobeAnalyticsProperties, not yet filled).
    /// </summary>
    public class FontList
    {
    }
}
