using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.ActorMessages;

/// <summary>
/// Request and response for fetching activation records that are candidates for deactivation from
/// the unified database. The request carries the names in ExcludePsNames and a Limit. The response
/// returns a read-only list of FontActivationRecord, or an exception with an empty list.
/// </summary>
public class GetCandidateRecordsForDeactivationMessage : IDbRequestMessage
{
    public GetCandidateRecordsForDeactivationMessage(
        IEnumerable<string> excludePsNames,
        int limit,
        IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        ExcludePsNames = excludePsNames;
        Limit = limit;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public IEnumerable<string> ExcludePsNames { get; }
    public int Limit { get; }
}

public class GetCandidateRecordsForDeactivationResponse : IDbResponseMessage
{
    public GetCandidateRecordsForDeactivationResponse(IReadOnlyList<FontActivationRecord> records)
    {
        Records = records;
        Exception = null;
    }

    /// <summary>
    /// Array.Empty returns a shared empty array, so a failed response never exposes a null Records
    /// list.
    /// </summary>
    public GetCandidateRecordsForDeactivationResponse(Exception exception)
    {
        Records = Array.Empty<FontActivationRecord>();
        Exception = exception;
    }

    public DbId DbId { get; } = DbId.UnifiedDb;
    public IReadOnlyList<FontActivationRecord> Records { get; }
    public Exception? Exception { get; }
}
