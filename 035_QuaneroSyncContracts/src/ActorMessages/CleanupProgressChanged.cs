/*
 * Event carrying per-font cleanup progress entries, with a flag telling whether the list is a full
 * snapshot.
 */
using System.Collections.Generic;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Sync.Contracts.ActorMessages;

public record CleanupProgressChanged
(
	IList<FontCleanUpProgress> Progress,
	bool IsFullSnapshot
) : ForwardMessageBase(nameof(CleanupProgressChanged));
