using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// Represents a font media provision request.
/// </summary>
public class FontDownloadRequest
{
    /// <summary>
    /// Init constructor.
    /// </summary>
    public FontDownloadRequest(
        string id,
        string fontMd5,
        string fontDownloadFolder,
        string fileName,
        int priority,
        RequestStatus status,
        DateTime createdAt,
        FontDownloadRequestErrorCode errorCode,
        string errMessage,
        ActivationType fontActivationType,
        string? requestId = null,
        string? downloadUrlRequestBatchId = null,
        DateTime? startedAt = null,
        DateTime? completedAt = null,
        DownloadLane lane = DownloadLane.Bulk)
    {
        // Assignment order differs from parameter order, and errorCode is stored as ErrCode.
        // Positional callers must follow the parameter list.
        Id = id;
        FontMd5 = fontMd5;
        FontDownloadFolder = fontDownloadFolder;
        FileName = fileName;
        // Priority is stored without a range check.
        Priority = priority;
        Status = status;
        CreatedAt = createdAt;
        ErrCode = errorCode;
        // A null message becomes an empty string, so ErrMessage is never null.
        ErrMessage = errMessage ?? string.Empty;
        // A null or empty requestId gets a fresh GUID string. Each construction without one gets a
        // different value, so rebuilding a stored row must pass its saved RequestId to keep it
        // stable.
        RequestId = string.IsNullOrEmpty(requestId) ? Guid.NewGuid().ToString() : requestId;
        // May stay null when no batch id was supplied.
        DownloadUrlRequestBatchId = downloadUrlRequestBatchId;
        FontActivationType = fontActivationType;
        StartedAt = startedAt;
        CompletedAt = completedAt;
        // Defaults to Bulk when no lane is given.
        Lane = lane;
    }

    /// <summary>
    /// The primary key.
    /// </summary>
    public string Id { get; }

    /// <summary>
    /// Content signature identifier.
    /// </summary>
    public string FontMd5 { get; }

    /// <summary>
    /// The path to the download destination.
    /// </summary>
    public string FontDownloadFolder { get; }

    /// <summary>
    /// File name.
    /// </summary>
    public string FileName { get; }

    /// <summary>
    /// The ordinal processing priority for the download.
    /// </summary>
    public int Priority { get; }

    /// <summary>
    /// The current status of the download.
    /// </summary>
    public RequestStatus Status { get; }

    /// <summary>
    /// The date and time the download list item was created.
    /// </summary>
    public DateTime CreatedAt { get; }

    /// <summary>
    /// Optional error code for the download request.
    /// </summary>
    public FontDownloadRequestErrorCode ErrCode { get; }

    /// <summary>
    /// Optional error message for the download request.
    /// </summary>
    public string ErrMessage { get; }

    /// <summary>
    /// A unique identifier for the download request.
    /// </summary>
    public string RequestId { get; }

    /// <summary>
    /// If the URL could not be resolved, this is the way to find the URL.
    /// </summary>
    public string? DownloadUrlRequestBatchId { get; }

    /// <summary>
    /// Hinted activation action for the download request.
    /// </summary>
    public ActivationType FontActivationType { get; }

    /// <summary>
    /// When a request began being processed.
    /// </summary>
    public DateTime? StartedAt { get; }

    /// <summary>
    /// When a request finished being processed.
    /// </summary>
    public DateTime? CompletedAt { get; }

    /// <summary>
    /// The processing lane for the download request.
    /// </summary>
    public DownloadLane Lane { get; }
}
