/*
 * Reply to a release-all request, carrying how many records were updated. The Exception
 * constructor chains to the primary one, so UpdatedCount is 0 in a failure reply.
 */
using System;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

public class ReleaseAllFontsForGivenIdDbResponse(int updatedCount = 0) : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public int UpdatedCount { get; } = updatedCount;
    public Exception Exception { get; set; }

    public ReleaseAllFontsForGivenIdDbResponse(Exception exception) : this()
    {
        Exception = exception;
    }
}
