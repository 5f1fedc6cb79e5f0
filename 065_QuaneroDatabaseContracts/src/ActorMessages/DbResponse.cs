/*
 * Positional record that gives a general response with a database id and an optional exception.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using System;

namespace Quanero.Database.Contracts.ActorMessages
{
    public record DbResponse(DbId DbId, Exception Exception = null) : IDbResponseMessage;
}
