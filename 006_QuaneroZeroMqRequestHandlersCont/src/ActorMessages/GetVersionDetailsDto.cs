/*
 * Data shapes for a version details lookup by MD5, with a request listing hashes and a response
 * whose data holds one result per hash with version strings or an error.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

#pragma warning disable CS1591 // Missing XML comment

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public class GetVersionDetailsRequestData
{
    /// <summary>
    /// Both attributes map the property to "md5s", so System.Text.Json and Newtonsoft.Json read and
    /// write the same key.
    /// </summary>
    [JsonPropertyName("md5s")]
    [JsonProperty("md5s")]
    public List<string> Md5s { get; set; } = new();
}

public class GetVersionDetailsZeroMqResponse
{
    public bool Success { get; set; }

    /// <summary>
    /// Message and Data start as empty values rather than null, so a fresh instance serializes
    /// without nulls.
    /// </summary>
    public string Message { get; set; } = string.Empty;

    public GetVersionDetailsData Data { get; set; } = new();
}

public class GetVersionDetailsData
{
    [JsonProperty("results")]
    public List<VersionDetailsResultItem> Results { get; set; } = new();
}

public class VersionDetailsResultItem
{
    [JsonProperty("md5")]
    public string Md5 { get; set; } = string.Empty;

    [JsonProperty("versionDetails")]
    public List<string> VersionDetails { get; set; } = new();

    [JsonProperty("error")]
    public string? Error { get; set; }
}
