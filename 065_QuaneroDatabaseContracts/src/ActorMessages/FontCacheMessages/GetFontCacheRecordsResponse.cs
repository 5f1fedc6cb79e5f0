using System;
using System.Collections.Generic;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

/// <summary>
/// Results are keyed by string, and the dictionary is kept as passed. Failure is signalled by
/// setting Exception after construction.
/// </summary>
public class GetFontCacheRecordsResponse(
    IDictionary<string, FontCacheRecord> fontCacheRecords) : IDbResponseMessage
{
    public IDictionary<string, FontCacheRecord> FontCacheRecords { get; } = fontCacheRecords;

    /// <summary>
    /// The DbId property represents the ID of the database.
    /// It is a public property of the GetFontCacheRecordsResponse class.
    /// </summary>
    public DbId DbId { get; } = DbId.UnifiedDb;

    public Exception Exception { get; set; }
}
