/*
 * Per-font result sent to subscribers in status change events, giving the font path, a success
 * flag, error details and the batch id.
 */
using Quanero.Database.Contracts.Enums;

namespace Quanero.FontDownload.Contracts.Models;

public class FontDownloadResponse
{
    public required string FontMd5 { get; init; }
    public required string FontPath { get; init; }
    public string? ErrorMessage { get; init; }
    public FontDownloadRequestErrorCode ErrorCode { get; init; }
    public bool IsSuccess { get; init; }
    public required string BatchId { get; init; }
}
