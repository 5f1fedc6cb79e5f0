using Newtonsoft.Json;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Concrete
{
    /// <summary>
    /// JSON text of the older service's messages, read and written with Newtonsoft.Json (the
    /// serializer the font service writes its answers with).
    /// </summary>
    public class JsonParser : IJsonParser
    {
        /// <summary>
        /// Empty or malformed text gives null.
        /// </summary>
        public T Deserialize<T>(string jsonString) where T : class
        {
            if (string.IsNullOrEmpty(jsonString))
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(jsonString);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public string Serialize<T>(T obj) where T : class
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
