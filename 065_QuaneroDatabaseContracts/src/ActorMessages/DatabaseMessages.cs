/*
 * Defines request and reply messages for the unified database actor. They cover font activation
 * records, conflicting records, cleanup candidates, status counts, activation and download
 * requests, retry eligibility and database initialization. Every request carries an optional
 * ReplyTo actor, and all of them except InitializeDb fix DbId to UnifiedDb. Replies follow one
 * pattern: a success constructor, plus an Exception constructor that leaves empty collections or
 * zero counts behind. Batched lookups reply with dictionaries keyed by string; listing queries
 * reply with plain lists.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.ActorMessages;

#region GetAllRemoteRecordsWithoutMetaDataMessage

/// <summary>
/// UserId is required, while State is optional and defaults to null.
/// </summary>
public class GetAllRemoteRecordsWithoutMetaDataMessage(
    string userId,
    FontActivationState? state = null,
    IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public string UserId { get; } = userId;
    public FontActivationState? State { get; } = state;
    public IActorRef? ReplyTo { get; } = replyTo;
}

public class GetAllRemoteRecordsWithoutMetaDataResponse : IDbResponseMessage
{
    public IList<FontActivationRecord> Records { get; }
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public GetAllRemoteRecordsWithoutMetaDataResponse(IList<FontActivationRecord> records)
    {
        Records = records;
    }

    public GetAllRemoteRecordsWithoutMetaDataResponse(Exception exception)
    {
        Records = new List<FontActivationRecord>();
        Exception = exception;
    }
}

#endregion

#region GetConflictingRecordsMessage

/// <summary>
/// All parameters are optional, so `new GetConflictingRecords()` yields an empty PsNames list and a
/// MinActivatedCount of 2.
/// </summary>
public class GetConflictingRecords(
    IEnumerable<string>? psNames = null,
    int minActivatedCount = 2,
    IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    /// <summary>
    /// ToList copies the input when the message is built, so later changes to the source sequence
    /// are not seen. A null argument becomes an empty list, so the handler can't tell null apart
    /// from an empty sequence.
    /// </summary>
    public IReadOnlyList<string> PsNames { get; } = psNames?.ToList() ?? new List<string>();
    public int MinActivatedCount { get; } = minActivatedCount;
}

public class GetConflictingRecordsResponse : IDbResponseMessage
{
    /// <summary>
    /// Exposed as a mutable Dictionary, so anyone holding the reply can add or remove entries.
    /// </summary>
    public Dictionary<string, IReadOnlyList<FontActivationRecord>> ConflictingRecords { get; }
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public GetConflictingRecordsResponse(Dictionary<string, IReadOnlyList<FontActivationRecord>> conflictingRecords)
    {
        ConflictingRecords = conflictingRecords;
    }

    public GetConflictingRecordsResponse(Exception exception)
    {
        ConflictingRecords = new Dictionary<string, IReadOnlyList<FontActivationRecord>>();
        Exception = exception;
    }
}

#endregion

#region GetFontActivationRecordsMessage

/// <summary>
/// Unlike GetConflictingRecords, PsNames is stored uncopied as the original IEnumerable.
/// </summary>
public class GetFontActivationRecordsByPsNames(IEnumerable<string> psNames, IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> PsNames { get; } = psNames;
}

/// <summary>
/// Same shape as the PS-name lookup but keyed by MD5 strings. The Md5s sequence is stored as given.
/// </summary>
public class GetFontActivationRecordsByMdFives(IEnumerable<string> md5s, IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> Md5s { get; } = md5s;
}

public class GetFontActivationRecordsResponse : IDbResponseMessage
{
    /// <summary>
    /// DbId is assigned here rather than by an initializer. The Exception constructor chains
    /// through this one, so both forms still get UnifiedDb.
    /// </summary>
    public GetFontActivationRecordsResponse(Dictionary<string, IList<FontActivationRecord>> activationRecords)
    {
        DbId = DbId.UnifiedDb;
        ActivationRecords = activationRecords;
    }

    public DbId DbId { get; }

    public Dictionary<string, IList<FontActivationRecord>> ActivationRecords { get; }

    public Exception? Exception { get; }

    /// <summary>
    /// `[]` becomes an empty Dictionary passed to the success constructor, so ActivationRecords is
    /// never null.
    /// </summary>
    public GetFontActivationRecordsResponse(Exception exception) : this([])
    {
        Exception = exception;
    }
}

#endregion

#region FilterPsNamesByActivationTypeMessage

/// <summary>
/// Filters PS names by activation type.
/// </summary>
public class FilterPsNamesByActivationTypeMessage(
    IEnumerable<string> psNames,
    ActivationType activationType,
    IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> PsNames { get; } = psNames;
    public ActivationType ActivationType { get; } = activationType;
}

/// <summary>
/// Filters MD5s by activation type.
/// </summary>
public class FilterMd5SByActivationTypeMessage(
    IEnumerable<string> md5s,
    ActivationType activationType,
    IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> Md5s { get; } = md5s;
    public ActivationType ActivationType { get; } = activationType;
}

#endregion

#region GetAllFontActivationRecordsMessage

/// <summary>
/// Paging here uses two independent nullable ints instead of PaginationInput. Either value may be
/// null on its own.
/// </summary>
public class GetAllFontActivationRecords(IActorRef? replyTo = null, int? page = null, int? pageSize = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public int? Page { get; } = page;
    public int? PageSize { get; } = pageSize;
}

public class GetAllFontActivationRecordsResponse : IDbResponseMessage
{
    public IEnumerable<FontActivationRecord> Records { get; }
    public Exception? Exception { get; }
    /// <summary>
    /// TotalCount is null unless the success constructor is given one, and it is always null in the
    /// Exception form.
    /// </summary>
    public int? TotalCount { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public GetAllFontActivationRecordsResponse(IEnumerable<FontActivationRecord> records,
        int? totalCount = null)
    {
        Records = records;
        TotalCount = totalCount;
    }

    public GetAllFontActivationRecordsResponse(Exception exception)
    {
        // Array.Empty returns a shared zero-length array, so the failure form allocates nothing
        // for Records.
        Records = Array.Empty<FontActivationRecord>();
        Exception = exception;
    }
}

#endregion

#region GetFontsToCleanupForUserMessage

public class GetFontsToCleanupForUserMessage(
    string userId,
    PaginationInput paginationInput,
    IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public string UserId { get; } = userId;
    public PaginationInput PaginationInput { get; } = paginationInput;
}

/// <summary>
/// Count-only companion to GetFontsToCleanupForUserMessage for one user. It takes no
/// PaginationInput.
/// </summary>
public class GetFontsCountToCleanupForUserMessage(
    string userId,
    IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public string UserId { get; } = userId;
}

public class GetFontsCountToCleanupForUserResponse : IDbResponseMessage
{
    public int Count { get; }
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public GetFontsCountToCleanupForUserResponse(int count)
    {
        Count = count;
    }

    public GetFontsCountToCleanupForUserResponse(Exception exception)
    {
        // A failure reports 0, which matches a genuine "nothing to clean up" unless Exception is
        // checked.
        Count = 0;
        Exception = exception;
    }
}

public class GetFontsToCleanupForUserResponse : IDbResponseMessage
{
    public GetFontsToCleanupForUserResponse(IList<FontActivationRecord> records)
    {
        Records = records;
    }

    public IList<FontActivationRecord> Records { get; }

    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    /// <summary>
    /// Chains to the success constructor with an empty list, so Records is set on both paths.
    /// </summary>
    public GetFontsToCleanupForUserResponse(Exception exception) : this(new List<FontActivationRecord>())
    {
        Exception = exception;
    }
}

public class GetRemoteFontStatusCountsByUserId(
    string userId,
    IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public string UserId { get; } = userId;
}

public class GetRemoteFontStatusCountsByUserIdResponse : IDbResponseMessage
{
    /// <summary>
    /// The property initializer runs before either constructor body. The success constructor
    /// replaces Counts, while the Exception constructor leaves it as the all-zero value built from
    /// five zeros.
    /// </summary>
    public UserFontStatusCount Counts { get; } = new(0, 0, 0, 0, 0);

    public GetRemoteFontStatusCountsByUserIdResponse(UserFontStatusCount counts)
    {
        Counts = counts;
    }

    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public GetRemoteFontStatusCountsByUserIdResponse(Exception exception)
    {
        Exception = exception;
    }
}

#endregion

#region GetByActivationTypeResponse

/// <summary>
/// A generic reply holding a list of strings. On failure, Values becomes an empty list.
/// </summary>
public class GetByActivationTypeResponse : IDbResponseMessage
{
    public Exception? Exception { get; }
    public IList<string> Values { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public GetByActivationTypeResponse(IList<string> values)
    {
        Values = values;
    }

    public GetByActivationTypeResponse(Exception exception)
    {
        Values = new List<string>();
        Exception = exception;
    }
}

#endregion

#region GetFontActivationRequestsByMdFivesAndStageMessage

/// <summary>
/// Combines a set of MD5 strings with a single stage value. Md5s is stored without copying.
/// </summary>
public class GetFontActivationRequestsByMdFivesAndStageMessage(
    IEnumerable<string> md5s,
    FontActivationRequestStage stage,
    IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> Md5s { get; } = md5s;
    public FontActivationRequestStage Stage { get; } = stage;
}

public class GetFontActivationRequestsByMdFivesAndStageResponse : IDbResponseMessage
{
    public GetFontActivationRequestsByMdFivesAndStageResponse(
        Dictionary<string, IList<FontActivationRequest>> requests)
    {
        DbId = DbId.UnifiedDb;
        Requests = requests;
    }

    public DbId DbId { get; }
    public Dictionary<string, IList<FontActivationRequest>> Requests { get; }

    public Exception? Exception { get; }

    /// <summary>
    /// Failure chains with an empty dictionary, so Requests is never null.
    /// </summary>
    public GetFontActivationRequestsByMdFivesAndStageResponse(Exception exception) : this([])
    {
        Exception = exception;
    }
}

#endregion

#region GetFontActivationRequestsMessage

public class GetFontActivationRequestsMessage(PaginationInput paginationInput, IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public PaginationInput PaginationInput { get; } = paginationInput;
}

public class GetFontActivationRequestsResponse : IDbResponseMessage
{
    public GetFontActivationRequestsResponse(IList<FontActivationRequest> fontActivationRequests)
    {
        DbId = DbId.UnifiedDb;
        FontActivationRequests = fontActivationRequests;
    }

    public DbId DbId { get; }

    public IList<FontActivationRequest> FontActivationRequests { get; }

    public Exception? Exception { get; }

    public GetFontActivationRequestsResponse(Exception exception) : this(new List<FontActivationRequest>())
    {
        Exception = exception;
    }
}

#endregion

#region GetFontDownloadRequestsMessage

/// <summary>
/// Lane comes after replyTo. A caller who wants a lane but no reply target must pass null for
/// replyTo or use named arguments.
/// </summary>
public class GetFontDownloadRequestsMessage(
    PaginationInput paginationInput,
    IActorRef? replyTo = null,
    DownloadLane? lane = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public PaginationInput PaginationInput { get; } = paginationInput;
    public DownloadLane? Lane { get; } = lane;
}

public class GetFontDownloadRequestsResponse : IDbResponseMessage
{
    /// <summary>
    /// Takes a concrete List rather than IList, so callers must supply a List instance.
    /// </summary>
    public GetFontDownloadRequestsResponse(List<FontDownloadRequest> fontDownloadRequests)
    {
        DbId = DbId.UnifiedDb;
        FontDownloadRequests = fontDownloadRequests;
    }

    public DbId DbId { get; }

    public List<FontDownloadRequest> FontDownloadRequests { get; }

    public Exception? Exception { get; }

    public GetFontDownloadRequestsResponse(Exception exception) : this(new List<FontDownloadRequest>())
    {
        Exception = exception;
    }
}

#endregion

#region GetFontsEligibleToRetryMessage

/// <summary>
/// Sealed, as is its response type, so neither can be subclassed.
/// </summary>
public sealed class GetFontsEligibleToRetryMessage(string userId, IActorRef? replyTo = null) : IDbRequestMessage
{
    public string UserId { get; } = userId;
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
}

public sealed class GetFontsEligibleToRetryResponse : IDbResponseMessage
{
    public IList<FontActivationRecord> Records { get; }
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public GetFontsEligibleToRetryResponse(IList<FontActivationRecord> records)
    {
        Records = records;
    }

    public GetFontsEligibleToRetryResponse(Exception exception)
    {
        Records = new List<FontActivationRecord>();
        Exception = exception;
    }
}

#endregion

#region InitializeDbMessage

/// <summary>
/// The only request in this group whose DbId is chosen by the caller rather than fixed to
/// UnifiedDb.
/// </summary>
public class InitializeDb(DbId dbId, IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = dbId;
    public IActorRef? ReplyTo { get; } = replyTo;
}

#endregion
