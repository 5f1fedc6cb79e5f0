/*
 * Reply to a usage reduction request. As with the add-or-increment reply, the parameterless
 * constructor passes null on, so Exception is set only when a failure is given.
 */
using System;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

public class ReduceFontUsageResponse : IDbResponseMessage
{
    public DbId DbId => DbId.UnifiedDb;
    public Exception Exception { get; set; }

    public ReduceFontUsageResponse() : this(null)
    {
    }

    public ReduceFontUsageResponse(Exception exception)
    {
        Exception = exception;
    }
}
