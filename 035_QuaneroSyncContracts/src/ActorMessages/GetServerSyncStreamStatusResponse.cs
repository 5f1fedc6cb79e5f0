/*
 * Immutable record pairing a ServerSyncStreamStatus with the DateTimeOffset at which that state
 * changed.
 */
using Quanero.Sync.Contracts.Enums;
using System;

namespace Quanero.Sync.Contracts.ActorMessages
{
    public sealed record GetServerSyncStreamStatusResponse(
        ServerSyncStreamStatus Status, DateTimeOffset StateChangedAt);
}
