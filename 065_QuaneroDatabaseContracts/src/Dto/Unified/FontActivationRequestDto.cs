using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using Realms;

namespace Quanero.Database.Contracts.Dto.Unified;

[MapTo("FontActivationRequests")]
[Preserve(AllMembers = true)]
public partial class FontActivationRequestDto : IRealmObject
{
    /// <summary>
    /// Realm keys stored objects by this Id.
    /// </summary>
    [PrimaryKey]
    public partial string Id { get; set; }

    public partial string ActivationId { get; set; }
    public partial string FontMd5 { get; set; }

    public partial string Source { get; set; }
    public partial string Action { get; set; }
    public partial string Scope { get; set; }

    public partial string Status { get; set; }
    public partial int Priority { get; set; }
    public partial string RequestId { get; set; }
    public partial DateTimeOffset CreatedAt { get; set; }

    public partial string ErrCode { get; set; }
    public partial string ErrMessage { get; set; }
    public partial string Stage { get; set; }

    // Extra: we store enum names as strings
    public partial string Type { get; set; }
    public partial string Requestor { get; set; }
    public partial string PsName { get; set; }
    public partial string UserId { get; set; }
    public partial string StyleId { get; set; }

    /// <summary>
    /// Getter-only because Realm owns the dictionary instance, so the constructor fills it through
    /// CopyInto rather than assigning a new one.
    /// </summary>
    public partial IDictionary<string, string> ActivationContext { get; }
    public partial string ContextUpdateMode { get; set; }
    public partial DateTimeOffset? StartedAt { get; set; }
    public partial DateTimeOffset? CompletedAt { get; set; }

    public FontActivationRequestDto(FontActivationRequest data)
    {
        Id = data.Id;
        ActivationId = data.ActivationId;
        FontMd5 = data.FontMd5;

        Source = data.Source.ToString();
        Action = data.Action.ToString();
        Scope = data.Scope.ToString();

        Status = data.Status.ToString();
        Priority = data.Priority;
        RequestId = data.RequestId;
        CreatedAt = data.CreatedAt;

        // Even a successful request stores a name here, such as "NoError", so ErrCode is never
        // read back as a missing error.
        ErrCode = data.ErrCode.ToString();
        ErrMessage = data.ErrMessage;
        Stage = data.Stage.ToString();

        Type = data.ActivationType.ToString();
        Requestor = data.RequestSource.ToString();
        PsName = data.PsName;
        UserId = data.UserId;
        StyleId = data.StyleId;

        ActivationContextHelper.CopyInto(ActivationContext, data.ActivationContext);
        ContextUpdateMode = data.ActivationContextUpdateMode.ToString();
        StartedAt = data.StartedAt;
        CompletedAt = data.CompletedAt;
    }

    public static FontActivationRequestDto FromDomain(FontActivationRequest data) => new(data);

    /// <summary>
    /// An unreadable Status such as "Bogus" becomes Pending, and a null UserId or StyleId becomes
    /// an empty string. Timestamps are converted to UTC DateTime values, so their original offset
    /// is lost, while a null StartedAt or CompletedAt stays null.
    /// </summary>
    public FontActivationRequest ToDomain() => new(
        id: Id,
        activationId: ActivationId,
        fontMd5: FontMd5,
        source: Enum.TryParse<FontSource>(Source, out var eSrc) ? eSrc : FontSource.NotSpecified,
        action: Enum.TryParse<FontRegistrationAction>(Action, out var eAction) ? eAction : FontRegistrationAction.Install,
        scope: Enum.TryParse<FontActivationScope>(Scope, out var eScope) ? eScope : FontActivationScope.Remote,
        status: Enum.TryParse<RequestStatus>(Status, out var eStat) ? eStat : RequestStatus.Pending,
        priority: Priority,
        requestId: RequestId,
        errCode: Enum.TryParse<FontActivationRequestErrorCode>(ErrCode, out var eErr) ? eErr : FontActivationRequestErrorCode.NoError,
        stage: Enum.TryParse<FontActivationRequestStage>(Stage, out var eStage) ? eStage : FontActivationRequestStage.Created,
        createdAt: CreatedAt.UtcDateTime,
        errMessage: ErrMessage,
        userId: UserId ?? "",
        activationType: Enum.TryParse<ActivationType>(Type, out var eType) ? eType : ActivationType.Single,
        requestSource: Enum.TryParse<RequestSource>(Requestor, out var eSource) ? eSource : RequestSource.System,
        psName: PsName,
        styleId: StyleId ?? "",
        activationContext: ActivationContextHelper.Create(ActivationContext),
        activationContextUpdateMode: Enum.TryParse<ActivationContextUpdateMode>(ContextUpdateMode, out var eMode) ? eMode : ActivationContextUpdateMode.Replace,
        startedAt: StartedAt?.UtcDateTime,
        completedAt: CompletedAt?.UtcDateTime);
}
