using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// Represents a request to locally register or unregister font by metadata on a machine. 
/// </summary>
public class FontActivationRequest
{
    /// <summary>
    /// Create new instance of font activation request.
    /// </summary>
    /// <param name="id">An ordering identifier.</param>
    /// <param name="activationId">Identifier for an individual font activation operation.</param>
    /// <param name="fontMd5">Unique content identifier.</param>
    /// <param name="source">Origin of the font.</param>
    /// <param name="action">Registration action.</param>
    /// <param name="scope">User or operating system.</param>
    /// <param name="status">Request lifecycle status.</param>
    /// <param name="priority">Priority level processing.</param>
    /// <param name="requestId">Unique request per attempt identifier.</param>
    /// <param name="errCode">Error meta data.</param>
    /// <param name="stage">Request pipeline stage.</param>
    /// <param name="createdAt">Timestamp for when the request was dispatched.</param>
    /// <param name="errMessage">Error meta data.</param>
    /// <param name="userId">Custom override to the active user.</param>
    /// <param name="activationType">Persistance descriptor.</param>
    /// <param name="requestSource">How the work was started.</param>
    /// <param name="psName">Hinted name for the font to be used.</param>
    /// <param name="styleId">Hinted variation information.</param>
    /// <param name="activationContext">The declared font activation context for this request.</param>
    /// <param name="activationContextUpdateMode">How per-request additive context should be merged into target activation context state.</param>
    /// <param name="startedAt">If this request has begun being dispatched.</param>
    /// <param name="completedAt">If this request has finished being dispatched.</param>
    public FontActivationRequest(
        string id,
        string activationId,
        string fontMd5,
        FontSource source,
        FontRegistrationAction action,
        FontActivationScope scope,
        RequestStatus status,
        int priority,
        string requestId,
        FontActivationRequestErrorCode errCode,
        FontActivationRequestStage stage,
        DateTime createdAt,
        string errMessage,
        string userId,
        ActivationType activationType = ActivationType.Permanent,
        RequestSource requestSource = RequestSource.Sync,
        string psName = "",
        string styleId = "",
        Dictionary<string, string>? activationContext = null,
        ActivationContextUpdateMode activationContextUpdateMode = ActivationContextUpdateMode.Replace,
        DateTime? startedAt = null,
        DateTime? completedAt = null
    )
    {
        // Nothing is validated or normalized except the error message and the context. Assignment
        // order differs from parameter order: errCode comes before stage and createdAt, and
        // errMessage and userId come after createdAt. Positional callers must follow the parameter
        // list.
        Id = id;
        ActivationId = activationId;
        FontMd5 = fontMd5;
        // Always overwritten from the argument, so the property's Unknown initializer is never
        // what callers see.
        Source = source;
        Action = action;
        Scope = scope;
        Status = status;
        // Priority is stored without a range check; how its values are compared is left to whoever
        // orders the queue.
        Priority = priority;
        RequestId = requestId;
        // CreatedAt is stored without any UTC conversion.
        CreatedAt = createdAt;
        ErrCode = errCode;
        // A null message becomes an empty string, so ErrMessage is never null.
        ErrMessage = errMessage ?? string.Empty;
        Stage = stage;
        // Defaults to Permanent when omitted.
        ActivationType = activationType;
        // Defaults to Sync when omitted.
        RequestSource = requestSource;
        // PsName and StyleId are hints. Both default to empty strings when the caller does not
        // know them.
        PsName = psName;
        StyleId = styleId;
        UserId = userId;
        // A null context becomes a new empty dictionary. A supplied dictionary is kept by
        // reference, not copied.
        ActivationContext = activationContext ?? new Dictionary<string, string>();
        // Defaults to Replace when omitted. ActivationContextUpdateMode controls how
        // ActivationContext is merged into the target activation context state.
        ActivationContextUpdateMode = activationContextUpdateMode;
        // Null means not yet started; completedAt null means not yet finished. No ordering between
        // the two is checked.
        StartedAt = startedAt;
        CompletedAt = completedAt;
    }

    /// <summary>
    /// An ordering identifier (e.g. sqlite primary key).
    /// </summary>
    public string Id { get; }

    /// <summary>
    /// Identifier for an individual font activation operation.
    /// </summary>
    public string ActivationId { get; }

    /// <summary>
    /// Font file content unique identifier.
    /// </summary>
    public string FontMd5 { get; }

    /// <summary>
    /// Font origin.
    /// </summary>
    public FontSource Source { get; } = FontSource.Unknown;

    /// <summary>
    /// The operating system level action for adding or removing font to the machine respectively.
    /// </summary>
    public FontRegistrationAction Action { get; }

    /// <summary>
    /// The operating system level location this request takes effect.
    /// </summary>
    public FontActivationScope Scope { get; }

    /// <summary>
    /// A state status indicator for the given request.
    /// </summary>
    public RequestStatus Status { get; }

    /// <summary>
    /// The relative processing priority assigned to the request.
    /// </summary>
    public int Priority { get; }

    /// <summary>
    /// Specified request identifier reference.
    /// </summary>
    public string RequestId { get; }

    /// <summary>
    /// The date and/or time the action request was originally created.
    /// </summary>
    public DateTime CreatedAt { get; }

    /// <summary>
    /// An optional error code providing additional information for the given request.
    /// </summary>
    public FontActivationRequestErrorCode ErrCode { get; }

    /// <summary>
    /// An optional error message providing additional information for the given request.
    /// </summary>
    public string ErrMessage { get; }

    /// <summary>
    /// Specified name for more advanced processing pipelines .
    /// </summary>
    public FontActivationRequestStage Stage { get; }

    /// <summary>
    /// Destructure target : activation_type | Permanent | Temporary.
    /// </summary>
    public ActivationType ActivationType { get; }

    /// <summary>
    /// The method of request execution.
    /// </summary>
    public RequestSource RequestSource { get; }

    /// <summary>
    /// Hinted name for the font to be used.
    /// </summary>
    public string PsName { get; }

    /// <summary>
    /// Hinted style information for the font to be used.
    /// </summary>
    public string StyleId { get; }

    /// <summary>
    /// Custom override to the active user.
    /// </summary>
    public string UserId { get; }

    /// <summary>
    /// Font registration context from the client perspective.
    /// </summary>
    public Dictionary<string, string> ActivationContext { get; }

    /// <summary>
    /// Determines how per-request additive context entries are merged into target activation context state.
    /// </summary>
    public ActivationContextUpdateMode ActivationContextUpdateMode { get; }

    /// <summary>
    /// If this request has begun being dispatched.
    /// </summary>
    public DateTime? StartedAt { get; }

    /// <summary>
    /// If this request has finished being dispatched.
    /// </summary>
    public DateTime? CompletedAt { get; }
}
