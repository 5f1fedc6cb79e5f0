using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// A message indicating the sync progress has changed
/// </summary>
public record SyncProgressChanged(
	SyncProgress Progress
) : ForwardMessageBase(nameof(SyncProgressChanged));
