/*
 * Describes one identity entry as an authenticated state, an id and a primary flag, and
 * AdobePayload creates exactly one with fixed values.
 */
using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    public class Key
    {
        private string _AuthenticatedState;
        private string _Id;
        private bool _Primary;

        [JsonProperty("authenticatedState")]
        public string AuthenticatedState { get => _AuthenticatedState; set => _AuthenticatedState = value; }

        [JsonProperty("id")]
        public string Id { get => _Id; set => _Id = value; }

        /// <summary>
        /// Being a bool, this serializes as true or false and defaults to false.
        /// </summary>
        [JsonProperty("primary")]
        public bool Primary { get => _Primary; set => _Primary = value; }
    }
}
