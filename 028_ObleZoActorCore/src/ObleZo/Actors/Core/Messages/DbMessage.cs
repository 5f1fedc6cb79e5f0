/*
 * Mutable struct pairing a database operation with the string value it uses.
 */
using ObleZo.Utilities.Enums;

namespace ObleZo.Actors.Core.Messages;

public struct DbMessage
{
    public DbOperation Operation { get; set; }

    public string Value { get; set; }
}
