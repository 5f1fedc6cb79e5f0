/*
 * Paged request for unused font cache records in the unified database. It carries an offset and a
 * page size for paging, a day count, and an optional list of MD5 strings.
 */
using System.Collections.Generic;
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

public class UnusedFontCacheRecordMessage(int offset, int pageSize, int daysCount, IList<string> md5s = null, IActorRef replyTo = null) : IDbRequestMessage
{
    public int Offset { get; } = offset;
    public int PageSize { get; } = pageSize;
    public int DaysCount { get; } = daysCount;
    /// <summary>
    /// A null md5s becomes an empty list, so readers of Md5s never see null.
    /// </summary>
    public IList<string> Md5s { get; } = md5s ?? new List<string>();

    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef ReplyTo { get; } = replyTo;
}
