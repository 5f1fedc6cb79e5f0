/*
 * Declares Newtonsoft.Json serialization for reference types. Deserialize may return null, and one
 * Serialize overload takes custom settings.
 */
using Newtonsoft.Json;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IJsonParser
{
    T? Deserialize<T>(string jsonString) where T : class;
    string Serialize<T>(T obj) where T : class;
    string Serialize<T>(T obj, JsonSerializerSettings settings) where T : class;
}
