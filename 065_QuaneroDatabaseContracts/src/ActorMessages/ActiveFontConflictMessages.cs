/*
 * Defines request and reply messages for font conflicts, conflict-resolution attempts and per-user
 * font preferences, all sent to an Akka actor that serves the unified database. Each request
 * implements IDbRequestMessage, reports DbId.UnifiedDb and carries an optional ReplyTo actor that
 * defaults to null. Each reply implements IDbResponseMessage and has two forms: a success
 * constructor and an Exception constructor. The Exception form fills lists, dictionaries and
 * counts with empty or zero values, so readers never meet null collections. Because of this, a
 * failed call looks like an empty result unless Exception is checked first.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.ActorMessages;

#region GetActiveFontConflictsMessage

/// <summary>
/// TotalCount is passed in separately from Conflicts, so it need not equal Conflicts.Count.
/// </summary>
public class GetActiveFontConflictsResponse(
    IReadOnlyList<ActiveFontConflicts> conflicts,
    int totalCount)
    : IDbResponseMessage
{
    public IReadOnlyList<ActiveFontConflicts> Conflicts { get; } = conflicts;
    public int TotalCount { get; } = totalCount;
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    /// <summary>
    /// Chains to the primary constructor with an empty list and 0. Conflicts is never null, and a
    /// failure reads as "no conflicts" to any caller that ignores Exception.
    /// </summary>
    public GetActiveFontConflictsResponse(Exception exception)
        : this([], 0)
    {
        Exception = exception;
    }
}

#endregion

#region GetConflictResolutionHistoryMessage

public class GetConflictResolutionHistory(PaginationInput paginationInput, IActorRef? replyTo = null)
    : IDbRequestMessage
{
    /// <summary>
    /// Expression-bodied, so the value is computed on each read, but it always returns UnifiedDb
    /// whatever the caller supplied.
    /// </summary>
    public DbId DbId => DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public PaginationInput PaginationInput { get; } = paginationInput;
}

public class GetConflictResolutionHistoryResponse(
    IReadOnlyList<FontConflictResolutionAttempt> attempts,
    int totalCount)
    : IDbResponseMessage
{
    public IReadOnlyList<FontConflictResolutionAttempt> Attempts { get; } = attempts;
    public int TotalCount { get; } = totalCount;
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public GetConflictResolutionHistoryResponse(Exception exception)
        : this([], 0)
    {
        Exception = exception;
    }
}

#endregion

#region FilterPsNamesWithoutPendingAttemptsMessage

/// <summary>
/// PsNames keeps the exact sequence that was passed in, with no copy. A lazy or mutable source is
/// therefore enumerated by whoever reads it, possibly more than once.
/// </summary>
public class FilterPsNamesWithoutPendingAttempts(IEnumerable<string> psNames, IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId => DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> PsNames { get; } = psNames;
}

public class FilterPsNamesWithoutPendingAttemptsResponse : IDbResponseMessage
{
    public IReadOnlyList<string> PsNames { get; }
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public FilterPsNamesWithoutPendingAttemptsResponse(IReadOnlyList<string> psNames)
    {
        PsNames = psNames;
    }

    /// <summary>
    /// Failure sets PsNames to an empty list so that consumers can iterate it without a null check.
    /// </summary>
    public FilterPsNamesWithoutPendingAttemptsResponse(Exception exception)
    {
        PsNames = [];
        Exception = exception;
    }
}

#endregion

#region GetPendingConflictResolutionAttemptsMessage

public class GetPendingConflictResolutionAttempts(IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId => DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
}

public class GetPendingConflictResolutionAttemptsResponse : IDbResponseMessage
{
    public IReadOnlyList<FontConflictResolutionAttempt> Attempts { get; }
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public GetPendingConflictResolutionAttemptsResponse(IReadOnlyList<FontConflictResolutionAttempt> attempts)
    {
        Attempts = attempts;
    }

    public GetPendingConflictResolutionAttemptsResponse(Exception exception)
    {
        Attempts = [];
        Exception = exception;
    }
}

#endregion

#region UpdateActiveFontConflictsMessage

public class UpdateActiveFontConflicts(
    IReadOnlyList<ActiveFontConflicts> conflicts,
    IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId => DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IReadOnlyList<ActiveFontConflicts> Conflicts { get; } = conflicts;
}

public class UpdateActiveFontConflictsResponse : IDbResponseMessage
{
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    /// <summary>
    /// A success carries no data; the only signal is that Exception stays null.
    /// </summary>
    public UpdateActiveFontConflictsResponse()
    {
    }

    public UpdateActiveFontConflictsResponse(Exception exception)
    {
        Exception = exception;
    }
}

#endregion

#region GetUserFontPreferencesBatchMessage

public class GetUserFontPreferencesBatch(
    IEnumerable<string> psNames,
    string userId,
    IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId => DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> PsNames { get; } = psNames;
    public string UserId { get; } = userId;
}

public class GetUserFontPreferencesBatchResponse : IDbResponseMessage
{
    /// <summary>
    /// Success stores the caller's dictionary as given, keyed by PS name.
    /// </summary>
    public IReadOnlyDictionary<string, UserFontPreference> PreferencesByPsName { get; }
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public GetUserFontPreferencesBatchResponse(
        IReadOnlyDictionary<string, UserFontPreference> preferencesByPsName)
    {
        PreferencesByPsName = preferencesByPsName;
    }

    public GetUserFontPreferencesBatchResponse(Exception exception)
    {
        // A fresh empty dictionary stands in on failure, so lookups just miss instead of throwing
        // a NullReferenceException.
        PreferencesByPsName = new Dictionary<string, UserFontPreference>();
        Exception = exception;
    }
}

#endregion

#region UpsertUserFontPreferenceMessage

public class UpsertUserFontPreference(
    UserFontPreference preference,
    IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId => DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public UserFontPreference Preference { get; } = preference;
}

public class UpsertUserFontPreferenceResponse : IDbResponseMessage
{
    public bool Success { get; }
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    /// <summary>
    /// Success defaults to true. Passing false reports an unsuccessful upsert that threw no
    /// exception, which is different from the Exception form.
    /// </summary>
    public UpsertUserFontPreferenceResponse(bool success = true)
    {
        Success = success;
    }

    public UpsertUserFontPreferenceResponse(Exception exception)
    {
        // The Exception form always forces Success to false, so Success alone can't tell a failure
        // reported with false apart from a thrown error.
        Success = false;
        Exception = exception;
    }
}

#endregion
