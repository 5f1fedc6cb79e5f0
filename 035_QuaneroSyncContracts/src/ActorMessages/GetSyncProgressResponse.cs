/*
 * A record reply that wraps a single SyncProgress from the database contract models.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Contracts.ActorMessages;

public sealed record GetSyncProgressResponse(SyncProgress Progress);
