using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    /// <summary>
    /// Represent a font list of an analytics event (held by AdobeAnalyticsProperties, not yet filled).
    /// </summary>
    public class FontList
    {
        [JsonProperty("fontID")]
        public string FontID { get; set; }

        [JsonProperty("fontFamily")]
        public string FontFamily { get; set; }

        [JsonProperty("postScriptNames")]
        public string PostScriptNames { get; set; }
    }
}
