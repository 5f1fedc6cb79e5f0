/*
 * Defines the request and response messages for querying font activation records by a FontSource
 * and a FontActivationState in the unified database. The request always targets UnifiedDb and
 * carries an optional ReplyTo actor that stays null when omitted. The response comes either from
 * the found records or from an exception, and callers detect failure by checking Exception for
 * null.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetFontActivationRecordsBySourceAndState : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public FontSource Source { get; }
    public FontActivationState State { get; }

    public GetFontActivationRecordsBySourceAndState(
        FontSource source,
        FontActivationState state,
        IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        Source = source;
        State = state;
    }
}

public class GetFontActivationRecordsBySourceAndStateResponse : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IEnumerable<FontActivationRecord> Records { get; }
    public Exception? Exception { get; }

    public GetFontActivationRecordsBySourceAndStateResponse(IEnumerable<FontActivationRecord> records)
    {
        Records = records;
        Exception = null;
    }

    public GetFontActivationRecordsBySourceAndStateResponse(Exception exception)
    {
        // An empty array rather than null keeps Records enumerable on the failure path.
        Records = Array.Empty<FontActivationRecord>();
        Exception = exception;
    }
}
