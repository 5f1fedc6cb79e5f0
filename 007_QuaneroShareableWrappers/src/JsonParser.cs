/*
 * Wraps Newtonsoft.Json. Deserialize turns null or empty input and JsonException failures into a
 * null result rather than throwing. Serialize uses either the default settings or settings
 * supplied by the caller.
 */
using Quanero.Shareable.Contracts.Interfaces;
using Newtonsoft.Json;

namespace Quanero.Shareable.Wrappers;

public class JsonParser : IJsonParser
{
    public T? Deserialize<T>(string jsonString) where T : class
    {
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }

        try
        {
            // Well-formed input such as the JSON literal null also yields a null result here.
            var result = JsonConvert.DeserializeObject<T>(jsonString);
            return result;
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

    public string Serialize<T>(T obj, JsonSerializerSettings settings) where T : class
    {
        return JsonConvert.SerializeObject(obj, settings);
    }
}
