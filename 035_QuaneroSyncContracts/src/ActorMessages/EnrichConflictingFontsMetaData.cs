/*
 * Sealed record that carries a read-only list of active font conflict records as one message.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Contracts.ActorMessages;

public sealed record EnrichConflictingFontsMetaData(IReadOnlyList<ActiveFontConflictRecord> Records);
