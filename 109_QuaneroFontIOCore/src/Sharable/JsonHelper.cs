using Newtonsoft.Json;

namespace Quanero.Sharable.Common.Helper
{
    /// <summary>
    /// JSON text of a message payload, as the clients read it.
    /// </summary>
    public static class JsonHelper
    {
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
