/*
 * Storage contract for font cache records, looked up and deleted by MD5, with usage counting and
 * retention per retainer id.
 */
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;
using Quanero.Shareable.Contracts.DataModal;

namespace Quanero.Database.Contracts.Repositories;

public interface IFontCacheRecordRecordRepository : IEntityRepository<FontCacheRecord>
{
    IDictionary<string, FontCacheRecord> GetByMd5s(IEnumerable<string> fontMd5s);
    /// <summary>
    /// The delete also hands back a dictionary of FontCacheRecord.
    /// </summary>
    IDictionary<string, FontCacheRecord> DeleteByMd5(IList<string> fontMd5s);
    void AddOrIncrementUsage(IList<FontUsageModel> usageTrackingRecords);
    void ReduceUsageCount(IList<string> fontMd5s);
    (IDictionary<string, FontCacheRecord> Records, bool HasNext) GetUnusedFontRecords(UnusedFontRecordsQuery query);
    /// <summary>
    /// Both return an int count, and retainerId scopes the fonts affected.
    /// </summary>
    int RetainUsedFonts(string retainerId);
    int ReleaseAllFontsForGivenId(string retainerId);
}
