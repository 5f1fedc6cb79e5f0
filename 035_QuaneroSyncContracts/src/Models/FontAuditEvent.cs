/*
 * Defines the JSON shape of a font audit event, serialized with Newtonsoft.Json under the
 * camelCase names set by the JsonProperty attributes. FontAuditEvent nests an AuditFontDetail that
 * identifies the font by MD5 and style id. It also carries the result, the retry count, a
 * free-form context map, and batch and correlation ids. Every property is required, so an object
 * initializer must set all of them.
 */
using Newtonsoft.Json;
using Quanero.Audit.Contracts.Models;

namespace Quanero.Sync.Contracts.Models;

public class AuditFontDetail
{
    [JsonProperty("fontMd5")]
    public required string FontMd5 { get; init; }

    [JsonProperty("styleId")]
    public required string StyleId { get; init; }
}

public class FontAuditEvent
{
    // Core event information
    [JsonProperty("action")]
    public required string Action { get; init; }

    /// <summary>
    /// Kept alongside ActivationState so a single event records both states.
    /// </summary>
    [JsonProperty("initialActivationState")]
    public required string InitialActivationState { get; init; }

    [JsonProperty("activationState")]
    public required string ActivationState { get; init; }

    [JsonProperty("type")]
    public required string Type { get; init; }

    [JsonProperty("mode")]
    public required string Mode { get; init; }

    // Font-specific information
    [JsonProperty("font")]
    public required AuditFontDetail Font { get; init; }

    // Retry and processing context
    [JsonProperty("retryCount")]
    public required int RetryCount { get; init; }

    // Result and error handling
    [JsonProperty("result")]
    public required FontAuditResult Result { get; init; }

    /// <summary>
    /// Open string-to-string map; this type constrains neither the keys nor the values.
    /// </summary>
    [JsonProperty("context")]
    public required Dictionary<string, string> Context { get; init; }

    // Batch and correlation
    [JsonProperty("batchId")]
    public required string BatchId { get; init; }

    [JsonProperty("correlationId")]
    public required string CorrelationId { get; init; }

    // Structured time information
    [JsonProperty("auditTime")]
    public required AuditTime AuditTime { get; init; }
}
