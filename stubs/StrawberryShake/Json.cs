// Replaces the StrawberryShake package (JSON helpers: property lookup, type field name, result
// patcher, value reader), written from the calls in 024_QuaneroStrawberryGraphClient.
#nullable enable
using System.Text.Json;

namespace StrawberryShake.Json;

public static class JsonSerializableConstants
{
    public const string TypeField = "__typename";
}

public static class JsonElementExtensions
{
    public static JsonElement? GetPropertyOrNull(this JsonElement element, string propertyName)
    {
        if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(propertyName, out var value))
        {
            return value;
        }

        return null;
    }

    public static JsonElement? GetPropertyOrNull(this JsonElement? element, string propertyName)
        => element.HasValue ? element.Value.GetPropertyOrNull(propertyName) : null;
}

/// <summary>
/// Keeps the last full response; an incremental (patch) response is answered with the kept one,
/// since this client sends no @defer/@stream operations.
/// </summary>
public sealed class JsonResultPatcher : IResultPatcher<JsonDocument>
{
    private Response<JsonDocument>? _response;

    public void SetResponse(Response<JsonDocument> response)
    {
        _response = response ?? throw new ArgumentNullException(nameof(response));
    }

    public Response<JsonDocument> PatchResponse(Response<JsonDocument> response)
    {
        if (_response is null)
        {
            throw new InvalidOperationException("A patch response arrived before the initial response.");
        }

        return new Response<JsonDocument>(_response.Body, response.Exception ?? _response.Exception);
    }
}

internal static class JsonValueReader
{
    public static Dictionary<string, object?> ReadObject(JsonElement element)
    {
        var map = new Dictionary<string, object?>();
        foreach (var property in element.EnumerateObject())
        {
            map[property.Name] = Read(property.Value);
        }

        return map;
    }

    public static object? Read(JsonElement element) => element.ValueKind switch
    {
        JsonValueKind.Object => ReadObject(element),
        JsonValueKind.Array => element.EnumerateArray().Select(Read).ToList(),
        JsonValueKind.String => element.GetString(),
        JsonValueKind.Number => element.TryGetInt64(out var l) ? l : element.GetDouble(),
        JsonValueKind.True => true,
        JsonValueKind.False => false,
        _ => null
    };
}
