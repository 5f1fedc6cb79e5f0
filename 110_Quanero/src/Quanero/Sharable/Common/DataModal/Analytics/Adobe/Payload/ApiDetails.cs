using Newtonsoft.Json;
using System;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
        /// <summary>
        /// Only the two justifications can be set from outside. The product name and request time
        /// are fixed when the object is created.
        /// </summary>
        public class ApiDetails
        {
            private string _UserJustification;
            private string _OtherJustification;

        /// <summary>
        /// Product / service name
        /// </summary>
        private string _ProductServiceName = "HLS";

            /// <summary>
            /// API Request date time 
            /// </summary>
            private string _ApiRequestTime = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");

            /// <summary>
            /// Justification given by the user
            /// </summary>
            [JsonProperty("userJustification")]
            public string UserJustification { get => _UserJustification; set => _UserJustification = value; }

            /// <summary>
            /// Other justification details
            /// </summary>
            [JsonProperty("otherJustification")]
            public string OtherJustification { get => _OtherJustification; set => _OtherJustification = value; }

            // Set by the older sync chain (062).
            [JsonProperty("processingFor")]
            public string ProcessingFor { get; set; }

            [JsonProperty("message")]
            public string Message { get; set; }

            [JsonProperty("success")]
            public string Success { get; set; }

            [JsonProperty("syncServiceCount")]
            public string SyncServiceCount { get; set; }
    }
}
