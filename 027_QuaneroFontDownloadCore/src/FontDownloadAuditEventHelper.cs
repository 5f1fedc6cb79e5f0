using System.Collections.ObjectModel;
using System.Globalization;
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Models;
using Quanero.Database.Contracts.Enums;
using Quanero.FontDownload.Contracts.Interfaces;
using Quanero.FontDownload.Contracts.Models;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.FontDownload.Core;

/// <summary>
/// Builds one audit event per batch of downloads, with a per-font entry for every item that reached
/// the downloader.
/// </summary>
public class FontDownloadAuditEventHelper : IFontDownloadAuditEventHelper
{
    private const string FontVariationSubjectType = "fontVariation";

    private static readonly IReadOnlyList<string> _fontDownloadEventTypes = new ReadOnlyCollection<string>(["App", "FontDownload"]);

    public IReadOnlyList<AuditEvent> BuildEvents(IEnumerable<FontDownloadProcessingItem> items)
    {
        var itemList = items.ToList();
        // Items without a DownloadResponse are dropped here. BuildFontAuditEvent relies on this
        // when it dereferences DownloadResponse.
        var records = itemList.Where(i => i.DownloadResponse != null).ToList();

        // A batch with no downloaded items yields no event.
        if (records.Count == 0)
        {
            return [];
        }

        var subjectMetadata = new Dictionary<string, object>
        {
            ["action"] = "download",
            ["actionType"] = "downloadAttempt",
            ["actionVersion"] = 1,
            ["count"] = records.Count.ToString(CultureInfo.InvariantCulture),
            ["data"] = records.Select(BuildFontAuditEvent).ToList(),
        };

        // A single failed item marks the whole event as Failure.
        var allSucceeded = records.All(r => r.ErrorCode == FontDownloadRequestErrorCode.None);
        var auditEvent = new AuditEvent
        {
            Operation = AuditOperation.FontAuditAction.ToOperationName(),
            OperationState = allSucceeded ? OperationState.Success : OperationState.Failure,
            XCorrelationId = records[0].BatchId,
            EventTypes = _fontDownloadEventTypes.ToList(),
            SubjectType = FontVariationSubjectType,
            SubjectIds = records.Select(r => r.Md5).ToList(),
            SubjectMetadata = subjectMetadata,
        };

        return [auditEvent];
    }

    private static FontDownloadAuditEvent BuildFontAuditEvent(FontDownloadProcessingItem item)
    {
        return new FontDownloadAuditEvent
        {
            FontMd5 = item.Md5,
            BatchId = item.BatchId,
            CorrelationId = item.Request.RequestId,
            Result = new FontAuditResult
            {
                Success = item.ErrorCode == FontDownloadRequestErrorCode.None,
                Code = item.ErrorCode.ToString(),
                Message = item.ErrorMessage,
            },
            AuditTime = new AuditTime
            {
                TriggerAt = item.Request.CreatedAt.ToUnixMilliseconds(),
                StartedAt = item.BatchCreatedAt.ToUnixMilliseconds(),
                CompletedAt = (item.CompletedAt ?? DateTime.UtcNow).ToUnixMilliseconds(),
            },
            SignedUrlFetchTimeTaken = item.SignedUrlFetchTimeTaken,
            DownloadResponse = item.DownloadResponse!,
        };
    }
}
