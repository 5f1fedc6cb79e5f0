namespace Quanero.Database.Contracts.Models.Unified;

using Quanero.Database.Contracts.Enums;

/// <summary>
/// Header-only durable record of a single font sync or unsync operation.
/// One instance per MD5; per-style outcomes live in StyleOperationResults on the Parent actor.
/// Styles are determined via FontMetaDataDao at execution time, not stored here.
/// </summary>
public class FontSyncUnsyncRequest
{
    /// <summary>
    /// Every argument is stored as given except errMessage, where null becomes empty, so ErrMessage
    /// is never null.
    /// </summary>
    public FontSyncUnsyncRequest(
        string id,
        string userId,
        string fontMd5,
        string styleId,
        FontSyncUnsyncAction action,
        RequestStatus status,
        FontSyncUnsyncErrorCode errCode,
        string? errMessage,
        int retryCount,
        DateTime createdAt,
        string requestId = "")
    {
        this.Id = id;
        this.UserId = userId;
        this.FontMd5 = fontMd5;
        this.StyleId = styleId;
        this.Action = action;
        this.Status = status;
        this.ErrCode = errCode;
        this.ErrMessage = errMessage ?? string.Empty;
        this.RetryCount = retryCount;
        this.CreatedAt = createdAt;
        this.RequestId = requestId;
    }

    /// <summary>
    /// The short constructor assigns a new Guid string here. It also starts the request as Pending
    /// with error None, retry count 0 and CreatedAt set to the current UTC time.
    /// </summary>
    public string Id { get; }

    /// <summary>The owner of this request. Added in 1.1.0 — older persisted entries lack this field. CA-10.</summary>
    public string UserId { get; }

    public string FontMd5 { get; }

    /// <summary>Originating style variant. Used to label the fallback success notification.</summary>
    public string StyleId { get; }

    public FontSyncUnsyncAction Action { get; }

    public RequestStatus Status { get; }

    public FontSyncUnsyncErrorCode ErrCode { get; }

    public string ErrMessage { get; }

    /// <summary>
    /// Every property is get-only, so recording another retry means building a new instance with a
    /// higher count.
    /// </summary>
    public int RetryCount { get; }

    public DateTime CreatedAt { get; }

    /// <summary>Client-provided grouping key for bulk operations. Empty for single-font requests.</summary>
    public string RequestId { get; }

    /// <summary>
    /// Constructs a new Pending request. No error fields are set.
    /// </summary>
    public FontSyncUnsyncRequest(string userId, string fontMd5, FontSyncUnsyncAction action, string styleId = "", string requestId = "")
        : this(Guid.NewGuid().ToString(), userId, fontMd5, styleId, action, RequestStatus.Pending, FontSyncUnsyncErrorCode.None, null, 0, DateTime.UtcNow, requestId)
    {
    }
}
