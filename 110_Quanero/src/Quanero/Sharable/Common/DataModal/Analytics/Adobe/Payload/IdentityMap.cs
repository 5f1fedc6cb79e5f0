/*
 * Holds the list of Key entries that AdobePayload places under identityMap in each event entity.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    public class IdentityMap
    {
        private List<Key> _Key;

        [JsonProperty("key")]
        public List<Key> Key { get => _Key; set => _Key = value; }
    }
}
