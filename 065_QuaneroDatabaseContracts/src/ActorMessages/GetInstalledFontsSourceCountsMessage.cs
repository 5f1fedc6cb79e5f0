/*
 * Defines a parameterless request for installed-font counts in the unified database and its
 * response carrying total, local and remote counts. The response either gets the three counts or
 * an exception. The failure path sets all counts to zero, so a zero count is only meaningful when
 * Exception is null.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetInstalledFontsSourceCountsMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }

    public GetInstalledFontsSourceCountsMessage(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }
}

public class GetInstalledFontsSourceCountsResponse : IDbResponseMessage
{
    public DbId DbId { get; }
    public int TotalCount { get; }
    public int LocalCount { get; }
    public int RemoteCount { get; }
    public Exception? Exception { get; }

    /// <summary>
    /// The three counts are stored as passed. Nothing here requires LocalCount plus RemoteCount to
    /// equal TotalCount.
    /// </summary>
    public GetInstalledFontsSourceCountsResponse(int totalCount, int localCount, int remoteCount)
    {
        DbId = DbId.UnifiedDb;
        TotalCount = totalCount;
        LocalCount = localCount;
        RemoteCount = remoteCount;
    }

    public GetInstalledFontsSourceCountsResponse(Exception exception)
        : this(0, 0, 0)
    {
        Exception = exception;
    }
}
