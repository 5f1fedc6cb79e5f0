/*
 * Record pairing reconciled MD5 metadata with a flag requesting an empty result.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.FontStorage.Contracts.Interfaces;

public sealed record FontMetaDataMdFiveReconciliationResult(IReadOnlyList<FontMetaData> FontMetaData, bool ShouldReturnEmpty);
