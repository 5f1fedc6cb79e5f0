/*
 * Wraps a sync/unsync request as a working copy. The constructor copies the request's fields,
 * processing edits the settable ones, and ToFontSyncUnsyncRequest builds a new request from the
 * result.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Contracts.Models;

public class SyncUnsyncRequestProcessingRecord
{
    /// <summary>
    /// The original request stays available as Request. Afterwards only UpdatedStatus, ErrorCode,
    /// ErrorMessage and RetryCount can be set.
    /// </summary>
    public SyncUnsyncRequestProcessingRecord(FontSyncUnsyncRequest request)
    {
        Request = request;
        UpdatedStatus = request.Status;
        ErrorCode = request.ErrCode;
        ErrorMessage = request.ErrMessage;
        RetryCount = request.RetryCount;
        Action = request.Action;
        FontMd5 = request.FontMd5;
        StyleId = request.StyleId;
    }

    public FontSyncUnsyncRequest Request { get; init; }
    public RequestStatus UpdatedStatus { get; set; }
    public FontSyncUnsyncErrorCode ErrorCode { get; set; }
    public string? ErrorMessage { get; set; }
    public int RetryCount { get; set; }
    public FontSyncUnsyncAction Action { get; init; }
    public string FontMd5 { get; init; }
    public string StyleId { get; init; }

    /// <summary>
    /// Id, UserId, CreatedAt and RequestId come from the original request, and the other fields
    /// come from this record, so any edits appear in the new request.
    /// </summary>
    public FontSyncUnsyncRequest ToFontSyncUnsyncRequest() => new(Request.Id,
        Request.UserId,
        FontMd5,
        StyleId,
        Action,
        UpdatedStatus,
        ErrorCode,
        ErrorMessage,
        RetryCount,
        Request.CreatedAt,
        Request.RequestId);
}
