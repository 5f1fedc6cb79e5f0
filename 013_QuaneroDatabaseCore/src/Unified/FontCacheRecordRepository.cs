#region
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Core.Realm;
using Quanero.Shareable.Contracts.DataModal;
using Realms;

#endregion

namespace Quanero.Database.Core.Unified;

/// <summary>
/// Repository implementation for FontCacheRecord entities using Realm database
/// </summary>
public class FontCacheRecordRepository(IUnifiedDbSetup unifiedDbSetup)
    : RealmBaseEntityRepository<FontCacheRecord, FontCacheRecordDto>(unifiedDbSetup.CreateConnection),
      IFontCacheRecordRecordRepository
{
    /// <summary>
    /// This name is used inside Realm query strings, so it must match the FontMd5 property as Realm
    /// sees it. A rename is not caught at compile time.
    /// </summary>
    private const string FontMd5Field = "FontMd5";

    /// <summary>
    /// Adds new font cache records or increments usage count for existing ones
    /// </summary>
    /// <param name="usageTrackingRecords">Font usage tracking records</param>
    public void AddOrIncrementUsage(IList<FontUsageModel> usageTrackingRecords)
    {
        // Each existing font is incremented once per call, however many times its md5 appears in
        // the list.
        using var realm = ConnectionFactory();

        var fontMd5s = usageTrackingRecords.Select(r => r.FontMd5).ToList();
        var (inClause, values) = BuildInClause(FontMd5Field, fontMd5s);

        // The query is materialised before the write, so the set of already known md5s is fixed
        // before any new record is inserted.
        var existingRecordsList = realm.All<FontCacheRecordDto>().Filter(inClause, [.. values]).ToList();
        var existingMd5Set      = new HashSet<string>(existingRecordsList.Select(r => r.FontMd5));

        realm.Write(() =>
        {
            // Increment usage count for existing records
            foreach (var r in existingRecordsList)
            {
                r.UsageCount++;
                r.ModifiedAt = DateTimeOffset.UtcNow;
            }

            // Add new records for previously unknown font md5s
            foreach (var newRecord in usageTrackingRecords.Where(r => !existingMd5Set.Contains(r.FontMd5))
                                                          .DistinctBy(r => r.FontMd5))
            {
                // Both timestamps share one value, so a new record starts with CreatedAt equal to
                // ModifiedAt.
                var now = DateTimeOffset.UtcNow;
                // A count of 1 stands for the use being recorded now.
                var dto = new FontCacheRecordDto(newRecord.FontMd5, now, now, newRecord.FontPath, 1);
                // With update set to false this is a plain insert, not an upsert.
                realm.Add(dto, false);
            }
        });
    }

    /// <summary>
    /// Decrements usage count for specified fonts
    /// </summary>
    /// <param name="fontMd5s">Collection of font MD5 hashes to decrement usage for</param>
    public void ReduceUsageCount(IList<string> fontMd5s)
    {
        using var realm = ConnectionFactory();

        // Md5s with no stored record are ignored. Nothing is created for them.
        var (inClause, values) = BuildInClause(FontMd5Field, fontMd5s as IReadOnlyList<string> ?? fontMd5s.ToArray());

        var realmRecords = realm.All<FontCacheRecordDto>().Filter(inClause, [.. values]);

        realm.Write(() =>
        {
            foreach (var realmRecord in realmRecords)
            {
                // The count is clamped at zero, so extra decrements never go negative. Zero is the
                // value the unused-font query looks for.
                realmRecord.UsageCount = Math.Max(0, realmRecord.UsageCount - 1);

                // Update modified at timestamp
                realmRecord.ModifiedAt = DateTimeOffset.UtcNow;
            }
        });
    }

    /// <summary>
    /// Gets font cache records by MD5 hashes
    /// </summary>
    /// <param name="fontMd5s">Collection of font MD5 hashes to search for</param>
    /// <returns>Dictionary mapping MD5 to FontCacheRecord (only for existing records)</returns>
    public IDictionary<string, FontCacheRecord> GetByMd5s(IEnumerable<string> fontMd5s)
    {
        // Records are converted while the realm is still open, because managed Realm objects
        // cannot be read after their realm is disposed.
        using var realm      = ConnectionFactory();
        var       realmQuery = FilterByMd5s(fontMd5s, realm);

        var result = new Dictionary<string, FontCacheRecord>();
        foreach (FontCacheRecordDto record in realmQuery)
        {
            // If an md5 is passed more than once, it ends up as a single entry.
            result[record.FontMd5] = ToDomain(record);
        }

        return result;
    }

    /// <summary>
    /// Deletes font cache records by MD5 hashes
    /// </summary>
    /// <param name="fontMd5s">Collection of font MD5 hashes to delete</param>
    /// <returns>Dictionary of deleted records that existed in the database</returns>
    public IDictionary<string, FontCacheRecord> DeleteByMd5(IList<string> fontMd5s)
    {
        // The result holds only the md5s that existed. Unknown ones are silently absent.
        using var realm = ConnectionFactory();
        var       query = FilterByMd5s(fontMd5s, realm);

        // Get records before deletion to return them
        var recordsToDelete = query.ToList();
        var result = recordsToDelete.ToDictionary(recordDto => recordDto.FontMd5,
                                                  ToDomain);

        // Conversion happens before this write, because a removed Realm object can no longer be
        // read.
        realm.Write(() =>
        {
            foreach (var recordDto in recordsToDelete)
            {
                realm.Remove(recordDto);
            }
        });

        return result;
    }

    /// <summary>
    /// Filters Realm DTO records by MD5 hashes using Realm's Filter with an IN() clause.
    /// </summary>
    private static IQueryable<FontCacheRecordDto> FilterByMd5s(IEnumerable<string> fontMd5s, global::Realms.Realm realm)
    {
        // Returns a lazy query bound to the caller's realm. It must be enumerated before that
        // realm is disposed.
        var fontMd5sList = fontMd5s as IReadOnlyList<string> ?? fontMd5s.ToList();
        var (inClause, values) = BuildInClause(FontMd5Field, fontMd5sList);

        return realm.All<FontCacheRecordDto>().Filter(inClause, [.. values]);
    }

    /// <summary>
    ///     Gets fonts that have not been used in the last specified days and have usage tracking
    /// </summary>
    /// <param name="query">Query parameters supplied by the consumer</param>
    /// <returns>Collection of font records meeting the criteria</returns>
    public (IDictionary<string, FontCacheRecord> Records, bool HasNext) GetUnusedFontRecords(
        UnusedFontRecordsQuery query)
    {
        using var       realm      = ConnectionFactory();
        // For example, a DaysCount of 30 admits only records last modified at least 30 days ago.
        DateTimeOffset  cutoffDate = DateTimeOffset.UtcNow.AddDays(-query.DaysCount);
        IQueryable<FontCacheRecordDto> baseQuery;

        // An empty md5 list means no md5 restriction. It does not mean an empty result.
        if (query.Md5s.Count > 0)
        {
            var   md5sList         = query.Md5s as IReadOnlyList<string> ?? query.Md5s.ToArray();
            // Placeholders start at index 1 because $0 is taken by the cutoff date, matching the
            // order of inClauseParams.
            var   (md5InClause, v) = BuildInClause(FontMd5Field, md5sList, 1);
            const string filter    = "UsageCount == 0 AND Retainers.@count == 0 AND ModifiedAt <= $0 AND ";
            // SORT has to close the query string. Sorting by ModifiedAt puts the longest-idle
            // fonts first, which gives the paging an order.
            string inClause        = filter               + $"{md5InClause} SORT(ModifiedAt ASC)";
            QueryArgument[] inClauseParams = [cutoffDate, .. v];

            baseQuery = realm.All<FontCacheRecordDto>()
                             .Filter(inClause, inClauseParams);
        }
        else
        {
            baseQuery = realm.All<FontCacheRecordDto>()
                             .Filter("UsageCount == 0 AND Retainers.@count == 0 AND ModifiedAt <= $0 SORT(ModifiedAt ASC)",
                                     cutoffDate);
        }
        
        var offset = 0;
        // A negative offset is treated as 0, and a page size below 1 is raised to 1.
        var offsetParam = Math.Max(0, query.Offset);
        var pageSize    = Math.Max(1, query.PageSize);

        var pageItems = new List<FontCacheRecordDto>();
        var hasNext   = false;
        
        // Realm results are lazy, so skipping during enumeration touches at most offset plus
        // pageSize plus 1 objects.
        foreach (var item in baseQuery)
        {
            if (offset < offsetParam)
            {
                offset++;
                continue;
            }

            // Reading one item past the page sets hasNext without a count query. With offset 20,
            // pageSize 10 and 35 matches, items 20 to 29 are returned and item 30 sets hasNext.
            if (pageItems.Count >= pageSize)
            {
                hasNext = true;
                break;
            }

            pageItems.Add(item);
        }

        // Convert to domain entities
        var result = pageItems.ToDictionary(r => r.FontMd5, r => r.ToDomain());

        return (result, hasNext);
    }

    /// <summary>
    ///     Adds the specified retainer identifier to the retainers list of every cache record that has a non-zero usage count,
    ///     preventing those fonts to be removed from the database
    /// </summary>
    /// <param name="retainerId">The unique identifier of the retainer to add to each used cache record</param>
    /// <returns>The number of cache records updated with the retainer identifier</returns>
    public int RetainUsedFonts(string retainerId)
    {
        // An empty id is never stored as a retainer.
        if (string.IsNullOrEmpty(retainerId))
            return 0;
        using var realm = ConnectionFactory();
        // Only fonts in use at this moment are retained. Fonts with a zero count stay eligible for
        // cleanup.
        var usedRecords = realm.All<FontCacheRecordDto>().Filter("UsageCount > 0");
        var updated = 0;
        realm.Write(() =>
        {
            foreach (var r in usedRecords)
            {
                // The skip keeps each id on a record at most once, so the returned count covers
                // only new additions.
                if (r.Retainers.Contains(retainerId))
                    continue;
                r.Retainers.Add(retainerId);
                r.ModifiedAt = DateTimeOffset.UtcNow;
                updated++;
            }
        });
        return updated;
    }

    /// <summary>
    /// Removes the specified retainer ID from all cache records that have it in their Retainers collection,
    /// allowing those fonts to be cleaned up
    /// </summary>
    /// <param name="retainerId">The retainer ID to release from all cache records</param>
    /// <returns>The number of updated cache records</returns>
    public int ReleaseAllFontsForGivenId (string retainerId)
    {
        if (string.IsNullOrEmpty(retainerId))
            return 0;
        using var realm = ConnectionFactory();
        var matching = realm.All<FontCacheRecordDto>().Filter("$0 IN Retainers", retainerId);
        var updated = 0;
        realm.Write(() =>
        {
            foreach (var r in matching)
            {
                r.Retainers.Remove(retainerId);
                // Touching ModifiedAt restarts the idle period. A released font only reappears in
                // GetUnusedFontRecords after the full DaysCount has passed again.
                r.ModifiedAt = DateTimeOffset.UtcNow;
                updated++;
            }
        });
        return updated;
    }

    public override void BulkUpdate(IEnumerable<FontCacheRecord> entities)
    {
        using var realm = ConnectionFactory();
        // The entities sequence is enumerated twice, here and inside the write, so it should be a
        // materialised collection.
        var       md5s  = entities.Select(e => e.FontMd5).ToList();
        var (inClause, values) = BuildInClause(FontMd5Field, md5s);

        var existingRecordsList = realm.All<FontCacheRecordDto>()
                                       .Filter(inClause, [.. values])
                                       .ToList();

        var existingRecordsMap = existingRecordsList.ToDictionary(r => r.FontMd5);

        realm.Write(() =>
        {
            var now = DateTimeOffset.UtcNow;
            foreach (var entity in entities)
            {
                var dto = ToRealm(entity);
                // Existing records keep their CreatedAt, UsageCount and Retainers. Only FontPath
                // and ModifiedAt come from the entity. New records take every value from the
                // entity.
                if (existingRecordsMap.TryGetValue(entity.FontMd5, out var existingRealmRecord))
                {
                    // Update existing record with new modified at time
                    dto = new(entity.FontMd5,
                              existingRealmRecord.CreatedAt,
                              now,
                              entity.FontPath,
                              existingRealmRecord.UsageCount,
                              existingRealmRecord.Retainers);
                }

                // The true flag makes this an upsert. If an md5 appears twice in the input, the
                // later entity wins.
                realm.Add(dto, true);
            }
        });
    }

    #region Implementation of abstract members from RealmBaseEntityRepository

    protected override FontCacheRecord ToDomain(FontCacheRecordDto realmEntity)
    {
        return realmEntity.ToDomain();
    }

    protected override FontCacheRecordDto ToRealm(FontCacheRecord domainEntity)
    {
        var realmEntity = FontCacheRecordDto.FromDomain(domainEntity);
        return realmEntity;
    }

    #endregion
}
