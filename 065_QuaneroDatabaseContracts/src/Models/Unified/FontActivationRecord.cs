using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// Current state for a font activation record which indicates which operation activates.
/// </summary>
public class FontActivationRecord
{
    /// <summary>
    /// Init constructor.
    /// </summary>
    /// <param name="activationId">Reference identifier for font activation record.</param>
    /// <param name="fontMd5">Unique content signature for the font file.</param>
    /// <param name="fontPath">Path of the font activation record.</param>
    /// <param name="fontPsName">Font name.</param>
    /// <param name="source">Font source.</param>
    /// <param name="provider">Font management software provider.</param>
    /// <param name="scope">Font activation scope.</param>
    /// <param name="method">Font activation method.</param>
    /// <param name="state">Font activation state.</param>
    /// <param name="targetActivationState">Font activation state.</param>
    /// <param name="verifiedStateTime">Date and time when record was confirmed valid.</param>
    /// <param name="activationType">Font activation persistence type.</param>
    /// <param name="registrationHandle">Optional activation registration identifier.</param>
    /// <param name="operationStatus">Optional activation operation status.</param>
    /// <param name="userId">Optional user id.</param>
    /// <param name="lockReason">Optional reason flagged for conflict of activation.</param>
    /// <param name="lastUserActionTime">Optional date and time when the font activation record was last biased by user interaction.</param>
    /// <param name="errorCode">Optional font instance error code reference.</param>
    /// <param name="activationContext">Optional client specified font registration context.</param>
    /// <param name="correlationId">Optional correlation identifier for any additional messaging.</param>
    public FontActivationRecord(
        string activationId,
        string fontMd5,
        string fontPath,
        string fontPsName,
        FontSource source,
        FontProvider provider,
        FontActivationScope scope,
        FontRegistrationMethod method,
        FontActivationState state,
        FontActivationState targetActivationState,
        ActivationType activationType,
        DateTime verifiedStateTime,
        string registrationHandle = "",
        FontOperationStatus operationStatus = FontOperationStatus.None,
        string userId = "",
        FontActivationLockReason lockReason = FontActivationLockReason.None,
        DateTime lastUserActionTime = default,
        FontActivationRequestErrorCode errorCode = FontActivationRequestErrorCode.None,
        Dictionary<string, string>? activationContext = null,
        string correlationId = ""
    )
    {
        // No argument is validated. Assignment order here differs from parameter order, so
        // positional callers must follow the parameter list, where activationType comes before
        // verifiedStateTime.
        ActivationId = activationId;
        // Stored as passed; when userId is omitted it stays an empty string on this model.
        UserId = userId;
        FontMd5 = fontMd5;
        FontPath = fontPath;
        Source = source;
        Provider = provider;
        FontPsName = fontPsName;
        Scope = scope;
        State = state;
        Method = method;
        // TargetActivationState is kept separate from State, so a record can show the current
        // state and the expected one while a request is in progress.
        TargetActivationState = targetActivationState;
        ActivationType = activationType;
        // VerifiedStateTime is stored without any UTC conversion, unlike the default applied to
        // LastUserActionTime below.
        VerifiedStateTime = verifiedStateTime;
        // Empty string when no OS-level registration reference was supplied.
        RegistrationHandle = registrationHandle;
        OperationStatus = operationStatus;
        LockReason = lockReason;
        // default(DateTime) is treated as "not supplied" and replaced with the current UTC time. A
        // stored DateTime.MinValue therefore cannot round-trip: reconstructing such a row gives it
        // the construction time.
        LastUserActionTime =
            lastUserActionTime == default ? DateTime.UtcNow : lastUserActionTime;
        ErrorCode = errorCode;
        // A null context becomes a new empty dictionary, so ActivationContext is never null. A
        // supplied dictionary is kept by reference, and changes through either reference are
        // shared.
        ActivationContext = activationContext ?? new Dictionary<string, string>();
        CorrelationId = correlationId;
    }

    /// <summary>
    /// Uniquely identifiable font activation record.
    /// </summary>
    public string ActivationId { get; }

    /// <summary>
    /// Uniquely identifiable user signature, defaults to local user if not set.
    /// </summary>
    public string UserId { get; }

    /// <summary>
    /// Unique content identifier.
    /// </summary>
    public string FontMd5 { get; }

    /// <summary>
    /// Font file path.
    /// </summary>
    public string FontPath { get; }

    /// <summary>
    /// Font point of origin.
    /// </summary>
    public FontSource Source { get; }

    /// <summary>
    /// Potential font management system that is in conflict.
    /// </summary>
    public FontProvider Provider { get; }

    /// <summary>
    /// Font name identifier as registered in operating system.
    /// </summary>
    public string FontPsName { get; }

    /// <summary>
    /// Desired system level font activation type.
    /// </summary>
    public FontActivationScope Scope { get; }

    /// <summary>
    /// Reference method for how font was last activated.
    /// </summary>
    public FontRegistrationMethod Method { get;  }

    /// <summary>
    /// Current font activation status state.
    /// </summary>
    public FontActivationState State { get; }

    /// <summary>
    /// Expected target state after some in progress font activation request has completed.
    /// </summary>
    public FontActivationState TargetActivationState { get; }

    /// <summary>
    /// Migration application specific font persistance type.
    /// </summary>
    public ActivationType ActivationType { get; }

    /// <summary>
    /// When font activation record was last validated.
    /// </summary>
    public DateTime VerifiedStateTime { get; }

    /// <summary>
    /// Unique OS level font registration reference identifier.
    /// </summary>
    public string RegistrationHandle { get; }

    /// <summary>
    /// Last action attempted on an this record and to what effect.
    /// </summary>
    public FontOperationStatus OperationStatus { get; }

    /// <summary>
    /// Reason flagged for conflict of activation.
    /// </summary>
    public FontActivationLockReason LockReason { get; }

    /// <summary>
    /// Last time (utc) when a user requested font activation bias.
    /// </summary>
    public DateTime LastUserActionTime { get; }

    /// <summary>
    /// Last encountered exception error code.
    /// </summary>
    public FontActivationRequestErrorCode ErrorCode { get; }

    /// <summary>
    /// Font registration context from the client perspective.
    /// </summary>
    public Dictionary<string, string> ActivationContext { get; }

    /// <summary>
    /// Reference identifier for any courier level notifications.
    /// </summary>
    public string CorrelationId { get; }
}
