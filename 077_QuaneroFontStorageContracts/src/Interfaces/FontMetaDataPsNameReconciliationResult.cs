/*
 * Record pairing reconciled metadata grouped by PsName with a flag requesting an empty result.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.FontStorage.Contracts.Interfaces;

public sealed record FontMetaDataPsNameReconciliationResult(
    IDictionary<string, List<FontMetaData>> FontMetaDataByPsName,
    bool ShouldReturnEmpty);
