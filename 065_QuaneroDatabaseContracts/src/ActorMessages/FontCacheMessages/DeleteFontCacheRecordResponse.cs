/*
 * Reply to a delete request from the unified database. It carries the FontCacheRecord list given
 * at construction, and Exception is settable afterwards so a failure can be attached.
 */
using System;
using System.Collections.Generic;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

public class DeleteFontCacheRecordResponse(IList<FontCacheRecord> fontCacheRecord) : IDbResponseMessage
{
    public IList<FontCacheRecord> FontCacheRecord { get; } = fontCacheRecord;
    public DbId DbId { get; } = DbId.UnifiedDb;
    public Exception Exception { get; set; }
}
