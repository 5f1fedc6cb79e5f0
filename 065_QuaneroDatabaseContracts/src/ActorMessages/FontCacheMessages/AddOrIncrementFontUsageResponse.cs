/*
 * Reply to an add-or-increment usage request from the unified database. The parameterless
 * constructor passes null on, so Exception is set only when a failure is given.
 */
using System;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

public class AddOrIncrementFontUsageResponse : IDbResponseMessage
{
    public Exception Exception { get; set; }

    public DbId DbId => DbId.UnifiedDb;

    public AddOrIncrementFontUsageResponse() : this(null)
    {
    }

    public AddOrIncrementFontUsageResponse(Exception exception)
    {
        Exception = exception;
    }
}
