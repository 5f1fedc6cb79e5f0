/*
 * Reply with enriched records keyed by activation id. Exception defaults to null, so a success
 * reply can leave it out.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Contracts.ActorMessages;

public sealed record EnrichConflictingFontsMetaDataResponse(
    IReadOnlyDictionary<string, ActiveFontConflictRecord> EnrichedRecordsByActivationId,
    Exception? Exception = null);
