/*
 * Reply to a retain request, carrying the count of updated records. Building it from an Exception
 * chains to the primary constructor, so UpdatedCount is then 0 and only Exception carries
 * information.
 */
using System;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

/// <summary>
/// Response for the RetainUsedFonts operation
/// </summary>
public class RetainUsedFontsDbResponse(int updatedCount = 0) : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public int UpdatedCount { get; } = updatedCount;
    public Exception Exception { get; set; }

    public RetainUsedFontsDbResponse(Exception exception) : this()
    {
        Exception = exception;
    }
}
