/*
 * Common shape of database replies: which database answered, and an Exception for failures.
 */
using System;
using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Interfaces;

public interface IDbResponseMessage
{
    DbId DbId { get; }

    Exception Exception { get; }
}
