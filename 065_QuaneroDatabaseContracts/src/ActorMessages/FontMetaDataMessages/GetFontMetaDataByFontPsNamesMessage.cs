/*
 * Request for FontMetaData selected by a sequence of PsNames strings, targeting UnifiedDb, with a
 * ReplyTo that defaults to null.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;

public class GetFontMetaDataByFontPsNamesMessage(IEnumerable<string> psNames, IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> PsNames { get; } = psNames;
}
