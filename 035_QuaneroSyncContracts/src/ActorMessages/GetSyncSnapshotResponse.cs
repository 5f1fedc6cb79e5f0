/*
 * A reply carrying a SyncSystemSnapshot; Exception stays null unless the sender supplies one.
 */
using Quanero.Sync.Contracts.Models;
using System;

namespace Quanero.Sync.Contracts.ActorMessages;

public sealed record GetSyncSnapshotResponse(
    SyncSystemSnapshot Snapshot, Exception? Exception = null);
