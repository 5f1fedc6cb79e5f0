/*
 * Reply to a paged query for unused font cache records in the unified database. It carries one
 * page of records and a NextPage flag, which is false unless the sender passes true.
 */
using System;
using System.Collections.Generic;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

public class GetUnusedFontCacheRecordsResponse(
    IList<FontCacheRecord> fontCacheRecords,
    bool nextPage = false) : IDbResponseMessage
{
    public IList<FontCacheRecord> FontCacheRecord { get; } = fontCacheRecords;

    public bool NextPage { get; } = nextPage;

    public DbId DbId { get; } = DbId.UnifiedDb;

    public Exception Exception { get; set; }
}
