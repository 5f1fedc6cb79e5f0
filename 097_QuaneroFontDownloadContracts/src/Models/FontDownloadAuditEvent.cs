/*
 * Serializable audit record for one font download, holding its MD5, its batch and correlation ids,
 * the result, the audit time, the signed URL fetch time and the download response.
 */
using Newtonsoft.Json;
using Quanero.Audit.Contracts.Models;
using Quanero.Download.Contracts.Models;

namespace Quanero.FontDownload.Contracts.Models;

public class FontDownloadAuditEvent
{
    /// <summary>
    /// The JsonProperty names fix the camelCase keys that Newtonsoft.Json writes, whatever the C#
    /// property names are.
    /// </summary>
    [JsonProperty("fontMd5")]
    public required string FontMd5 { get; init; }

    [JsonProperty("batchId")]
    public required string BatchId { get; init; }

    [JsonProperty("correlationId")]
    public required string CorrelationId { get; init; }

    [JsonProperty("result")]
    public required FontAuditResult Result { get; init; }

    [JsonProperty("auditTime")]
    public required AuditTime AuditTime { get; init; }

    [JsonProperty("signedUrlFetchTimeTaken")]
    public required TimeSpan SignedUrlFetchTimeTaken { get; init; }

    [JsonProperty("downloadResponse")]
    public required DownloadResponse DownloadResponse { get; init; }
}
