/*
 * Record pairing required lists of modified and deleted font sync items, both set at construction.
 */
using System.Collections.Generic;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record FontStateChangedBroadcast
{
    public required IList<FontSyncStatusItem> Modified { get; init; }
    public required IList<FontSyncStatusItem> Deleted { get; init; }
}
