// Implementation half of the partial properties (the Realm source generator's part, absent here):
// plain backing fields; the object is stored through these properties.
namespace Quanero.Database.Contracts.Dto.Unified;

public partial class FontActivationRequestDto
{
    /// <summary>
    /// Used when a stored request is read back.
    /// </summary>
    private FontActivationRequestDto()
    {
    }

    /// <summary>
    /// The string fields have no initialiser. Each reads null until assigned, even though the
    /// properties are declared non-nullable.
    /// </summary>
    private string _id;
    public partial string Id { get => _id; set => _id = value; }
    private string _activationId;
    public partial string ActivationId { get => _activationId; set => _activationId = value; }
    private string _fontMd5;
    public partial string FontMd5 { get => _fontMd5; set => _fontMd5 = value; }
    private string _source;
    public partial string Source { get => _source; set => _source = value; }
    private string _action;
    public partial string Action { get => _action; set => _action = value; }
    private string _scope;
    public partial string Scope { get => _scope; set => _scope = value; }
    private string _status;
    public partial string Status { get => _status; set => _status = value; }
    /// <summary>
    /// Priority reads 0 until set. CreatedAt reads default(DateTimeOffset) until set.
    /// </summary>
    private int _priority;
    public partial int Priority { get => _priority; set => _priority = value; }
    private string _requestId;
    public partial string RequestId { get => _requestId; set => _requestId = value; }
    private DateTimeOffset _createdAt;
    public partial DateTimeOffset CreatedAt { get => _createdAt; set => _createdAt = value; }
    private string _errCode;
    public partial string ErrCode { get => _errCode; set => _errCode = value; }
    private string _errMessage;
    public partial string ErrMessage { get => _errMessage; set => _errMessage = value; }
    private string _stage;
    public partial string Stage { get => _stage; set => _stage = value; }
    private string _type;
    public partial string Type { get => _type; set => _type = value; }
    private string _requestor;
    public partial string Requestor { get => _requestor; set => _requestor = value; }
    private string _psName;
    public partial string PsName { get => _psName; set => _psName = value; }
    private string _userId;
    public partial string UserId { get => _userId; set => _userId = value; }
    private string _styleId;
    public partial string StyleId { get => _styleId; set => _styleId = value; }
    /// <summary>
    /// ActivationContext has no setter. The one dictionary lives as long as the object and is
    /// changed in place, never replaced.
    /// </summary>
    private readonly Dictionary<string, string> _activationContext = new();
    public partial IDictionary<string, string> ActivationContext { get => _activationContext; }
    private string _contextUpdateMode;
    public partial string ContextUpdateMode { get => _contextUpdateMode; set => _contextUpdateMode = value; }
    /// <summary>
    /// StartedAt and CompletedAt stay null until they are assigned.
    /// </summary>
    private DateTimeOffset? _startedAt;
    public partial DateTimeOffset? StartedAt { get => _startedAt; set => _startedAt = value; }
    private DateTimeOffset? _completedAt;
    public partial DateTimeOffset? CompletedAt { get => _completedAt; set => _completedAt = value; }
}
