/*
 * JSON contracts for font access requests and their replies. A request carries a source and a list
 * of fonts, each identified by styleId with an optional psName and md5. A reply comes as
 * FontRequestResponseWrapper, which holds a type, a message and per-font results giving success,
 * error and status.
 */
using System.Text.Json.Serialization;
using Quanero.Database.Contracts.Enums;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public class FontRequestAccessData
{
    /// <summary>
    /// JsonStringEnumConverter makes the source be read and written as the enum member name rather
    /// than its numeric value.
    /// </summary>
    [JsonPropertyName("source")]
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public RequestSource Source { get; set; }

    [JsonPropertyName("fonts")]
    public List<FontRequestItem> Fonts { get; set; } = [];
}

public class FontRequestItem
{
    [JsonPropertyName("psName")]
    public string? PsName { get; set; }

    [JsonPropertyName("styleId")]
    public string StyleId { get; set; } = string.Empty;

    [JsonPropertyName("md5")]
    public string? Md5 { get; set; }
}

public class FontResponseItem
{
    [JsonPropertyName("md5")]
    public string? Md5 { get; set; }

    [JsonPropertyName("styleId")]
    public string StyleId { get; set; } = string.Empty;

    [JsonPropertyName("success")]
    public bool Success { get; set; }

    [JsonPropertyName("error")]
    public string? Error { get; set; }

    [JsonPropertyName("status")]
    public string? Status { get; set; }
}

public class FontRequestAccessResponse
{
    [JsonPropertyName("fonts")]
    public List<FontResponseItem> Fonts { get; set; } = [];
}

public class FontRequestResponseWrapper
{
    [JsonPropertyName("type")]
    public string Type { get; set; } = string.Empty;

    [JsonPropertyName("data")]
    public FontRequestAccessResponse Data { get; set; } = new();

    [JsonPropertyName("message")]
    public string Message { get; set; } = string.Empty;
}
