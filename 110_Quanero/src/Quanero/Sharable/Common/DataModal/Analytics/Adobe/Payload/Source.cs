using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    public class Source
    {
        [JsonProperty("name")]
        public string Name { get => _Name; set => _Name = value; }

        /// <summary>
        /// Represent the Product and Service details i.e HLS
        /// </summary>
        private string _Name = "HLS";
    }
}
