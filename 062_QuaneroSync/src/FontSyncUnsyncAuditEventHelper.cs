/*
 * Turns a font registration batch into audit events for font sync attempts. BuildEvents keeps only
 * records that completed successfully with a manual font source, and returns an empty list when
 * none remain; otherwise it returns one subjectSync event. Each kept record becomes a
 * FontAuditEvent through BuildFontAuditEvent, which gets its context dictionary from
 * CreateActivationContext. The helper keeps no per-call state, so calls can be made in any order.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Models;
using Quanero.Database.Contracts.Enums;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

public class FontSyncUnsyncAuditEventHelper : IFontSyncUnsyncAuditEventHelper
{
    private const string FontVariationSubjectType = "fontVariation";

    /// <summary>
    /// Each event gets its own copy through ToList, so a change to one event's EventTypes list does
    /// not reach this shared list or any other event.
    /// </summary>
    private static readonly IReadOnlyList<string> _fontSyncEventTypes = new ReadOnlyCollection<string>(["App", "FontSync"]);
    public IReadOnlyList<AuditEvent> BuildEvents(FontRegistrationBatch batch)
    {
        var records = batch.Records
            .Where(r => r.Status == RequestStatus.CompletedSuccessful && r.Source == FontSource.Manual)
            .ToList();

        if (!records.Any())
        {
            return [];
        }

        var actionVersion = 1;

        // count and SubjectIds cover every record in the batch, while data holds only the filtered
        // records: a batch of five with two kept gives count "5" and two data entries. data is a
        // deferred Select, so each CompletedAt time is read when the sequence is enumerated.
        var subjectMetadata = new Dictionary<string, object>
        {
            ["action"] = "sync",
            ["actionType"] = "syncAttempt",
            ["actionVersion"] = actionVersion,
            ["count"] = batch.Records.Count.ToString(CultureInfo.InvariantCulture),
            ["data"] = records.Select(BuildFontAuditEvent),
        };

        var auditEvent = new AuditEvent
        {
            Operation = "subjectSync",
            OperationState = OperationState.Success,
            XCorrelationId = batch.BatchId,
            EventTypes = _fontSyncEventTypes.ToList(),
            SubjectType = FontVariationSubjectType,
            SubjectIds = batch.Records.Select(r => r.FontMd5).ToList(),
            SubjectMetadata = subjectMetadata,
        };

        return [auditEvent];
    }

    private static FontAuditEvent BuildFontAuditEvent(ProcessingFontRecord record)
    {
        var font = new AuditFontDetail
        {
            FontMd5 = record.FontMd5,
            StyleId = record.RawSource.StyleId,
        };

        var auditTime = new AuditTime
        {
            TriggerAt = record.RawSource.CreatedAt.ToUnixMilliseconds(),
            StartedAt = record.BatchStartTime.ToUnixMilliseconds(),
            CompletedAt = DateTime.UtcNow.ToUnixMilliseconds(),
        };

        // Success is true only when Error is None, and Code is the enum name, so a record with no
        // error gets the Code "None".
        var eventResult = new FontAuditResult
        {
            Success = record.Error == FontActivationRequestErrorCode.None,
            Code = record.Error.ToString(),
            Message = record.ErrorMessage,
        };

        // Type uses the activation record's type when there is one and otherwise the raw request's
        // type. Mode is "auto" only for API requests.
        return new FontAuditEvent
        {
            Action = record.Action.ToString(),
            Type = (record.ActivationRecord?.ActivationType ?? record.RawSource.ActivationType).ToString(),
            Mode = record.RawSource.RequestSource == RequestSource.API ? "auto" : "manual",
            Font = font,
            RetryCount = 0,
            Result = eventResult,
            Context = CreateActivationContext(record),
            BatchId = record.BatchId,
            CorrelationId = record.RawSource.RequestId,
            AuditTime = auditTime,
            InitialActivationState = record.InitialActivationState.ToString(),
            ActivationState = record.FontActivationState.ToString(),
        };
    }

    private static Dictionary<string, string> CreateActivationContext(ProcessingFontRecord record)
    {
        var fixedContext = new Dictionary<string, string>
        {
            ["Source"] = record.RawSource.RequestSource.ToString(),
            ["UserId"] = record.RawSource.UserId,
            ["PsName"] = record.FontPsName,
        };

        // The fixed keys Source, UserId and PsName are combined with the activation record's
        // context, if any, and keys are compared without regard to case.
        return fixedContext.Merge(record.ActivationRecord?.ActivationContext, StringComparison.OrdinalIgnoreCase);
    }
}
