/*
 * Flattens a FontActivationRecord into string properties for sync-status replies. Enums become
 * their member names, and the two timestamps are formatted with the invariant culture so the text
 * does not depend on the host locale. All properties are get-only and are set once in the
 * constructor.
 */
using System.Collections.Generic;
using System.Globalization;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed class FontSyncStatusItem
{
    public FontSyncStatusItem(FontActivationRecord record)
    {
        MdFive = record.FontMd5;
        PsName = record.FontPsName;
        State = record.State.ToString();
        Source = record.Source.ToString();
        TargetActivationState = record.TargetActivationState.ToString();
        ActivationType = record.ActivationType.ToString();
        OperationStatus = record.OperationStatus.ToString();
        UserId = record.UserId;
        ActivationId = record.ActivationId;
        FontPath = record.FontPath;
        VerifiedStateTime = record.VerifiedStateTime.ToString(CultureInfo.InvariantCulture);
        LastUserActionTime = record.LastUserActionTime.ToString(CultureInfo.InvariantCulture);
        LockReason = record.LockReason.ToString();
        ErrorCode = record.ErrorCode.ToString();
        Provider = record.Provider.ToString();
        ActivationContext = record.ActivationContext;
        // A new GUID string is created on every construction and passed to CoalesceWith as the
        // alternative to the record's CorrelationId. The argument is evaluated before the call, so
        // the GUID is generated even when the record already has an id.
        CorrelationId = record.CorrelationId.CoalesceWith(System.Guid.NewGuid().ToString());
    }

    public string MdFive { get; }
    public string State { get; }
    public string Source { get; }
    public string TargetActivationState { get; }
    public string ActivationType { get; }
    public string OperationStatus { get; }
    public string UserId { get; }
    public string ActivationId { get; }
    public string FontPath { get; }

    public string VerifiedStateTime { get; }

    public string LastUserActionTime { get; }

    public string LockReason { get; }
    public string PsName { get; }

    public string ErrorCode { get; }

    public string Provider { get; }
    public Dictionary<string, string> ActivationContext { get; }
    public string CorrelationId { get; }
}
