/*
 * Storage contract for installed font metadata. Records are looked up by font MD5, activation id,
 * psName or family name, and paged with an optional FontSource filter that returns a total.
 * Upserts and deletes by activation id go through one bulk call that reports both counts, and a
 * separate call gives totals split by source.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.Repositories;

public interface IInstalledFontsMetaDataRepository : IEntityRepository<InstalledFontsMetaData>
{
    /// <summary>
    /// GetByFontMd5s returns one record per key, while GetAllByFontMd5s returns a flat list.
    /// </summary>
    Dictionary<string, InstalledFontsMetaData> GetByFontMd5s(IEnumerable<string> fontMd5s);
    IList<InstalledFontsMetaData> GetAllByFontMd5s(IEnumerable<string> fontMd5s);
    Dictionary<string, InstalledFontsMetaData> GetByActivationIds(IEnumerable<string> activationIds);
    /// <summary>
    /// The psName and family-name lookups map each key to a list, unlike the MD5 and activation id
    /// lookups, which map each key to one record.
    /// </summary>
    Dictionary<string, List<InstalledFontsMetaData>> GetByPsNames(
        IEnumerable<string> psNames);

    Dictionary<string, List<InstalledFontsMetaData>> GetByFamilyNames(
        IEnumerable<string> familyNames);
    (IList<InstalledFontsMetaData> items, int totalRecords) GetPaginatedData(PaginationInput pagination, FontSource? source);
    
    (int upsertedCount, int deletedCount) BulkUpsertAndDeleteByActivationIds(
        IList<InstalledFontsMetaData> entities,
        IList<string> deletedActivationIds);
    (int totalCount, int fileSystemCount, int vaultSourceCount) GetInstalledFontsSourceCounts();
}
