/*
 * Stores, queries and updates asset records in a Realm database and hands callers AssetDetails
 * objects built from the stored AssetDetailsRealm objects by GetBinding. Each public method opens
 * its own Realm instance from the shared configuration and disposes it when the method returns.
 * Delete, Insert, Upsert and CorrectFailedFontsJobState raise CollectionChangeEvent through
 * TriggerEvent after their write completes; DeleteAll and CorrectJobState change data without
 * raising it. Job and local states are stored as the string names of their enums, so every filter
 * compares against ToString() of an enum value. The PostScript-name lookups group matching records
 * into dictionaries keyed by that name and return an empty dictionary when their queries fail.
 */
using Microsoft.Extensions.Logging;
using Quanero.Database.Interface;
using Quanero.Database.RealmModel;
using Quanero.Database.Helpers;
using Quanero.Database.DataModal;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Sharable.Common.Enums.Database;
using Realms;

namespace Quanero.Database.Repository
{
    public class AssetsRepository : IAssetsRepository
    {
        /// <summary>
        /// Handlers run on a thread-pool task started by TriggerEvent and are not awaited, so the
        /// writing method returns before, and regardless of, what they do.
        /// </summary>
        public event Func<AssetDetailChange, Task>? CollectionChangeEvent;
        /// <summary>
        /// Shared by every GetInstance call, so all methods open the same database.
        /// </summary>
        private readonly RealmConfiguration dbConfig;
        private readonly ILogger<AssetsRepository> logger;

        public AssetsRepository(RealmConfiguration dbConfig, ILogger<AssetsRepository> logger)
        {
            this.dbConfig = dbConfig;
            this.logger = logger;
        }

        public IList<AssetDetails> FindByIds(IList<string> ids)
        {
            using var dbInstance = GetInstance();
            // Every record is loaded and the id match runs in memory, so the cost grows with the
            // table size times the number of ids.
            var entities = dbInstance.All<AssetDetailsRealm>().ToList();
            return entities.Where(item => ids.Contains(item.Id)).Select(GetBinding).ToList() ?? new List<AssetDetails>();
        }

        public AssetDetails? FindById(string id)
        {
            using var dbInstance = GetInstance();
            // Find looks up by primary key and returns null when no record has this id.
            var entity = dbInstance.Find<AssetDetailsRealm>(id);
            return entity is not null ? GetBinding(entity) : null;
        }

        /// <summary>
        /// Only entity.Id is used for the lookup; the event carries the caller's object, not the
        /// stored record.
        /// </summary>
        public bool Delete(AssetDetails entity)
        {
            using var dbInstance = GetInstance();
            var entityToBeDeleted = dbInstance.Find<AssetDetailsRealm>(entity.Id);
            if (entityToBeDeleted == null)
            {
                return false;
            }

            dbInstance.Write(() =>
            {
                dbInstance.Remove(entityToBeDeleted);
            });
            // Raised only after the write transaction has finished, and only when a record was
            // actually removed.
            TriggerEvent(new List<AssetDetails> { entity }, DB_CRUD_OPERATION_NAME.DELETE);
            return true;
        }

        /// <summary>
        /// Always returns true, and subscribers get no notification of the removal.
        /// </summary>
        public bool DeleteAll()
        {
            using var dbInstance = GetInstance();
            dbInstance.Write(() =>
            {
                dbInstance.RemoveAll<AssetDetailsRealm>();
            });

            return true;
        }

        /// <summary>
        /// Moves every record whose job state is PROCESSING back to TO_BE_PROCESSED in a single
        /// transaction, without raising an event.
        /// </summary>
        public void CorrectJobState()
        {
            using var dbInstance = GetInstance();
            // If anything throws before Commit, disposing the uncommitted transaction rolls it
            // back, so no partial state change is saved.
            using var transaction = dbInstance.BeginWrite();
            var jobState = ASSET_JOB_STATE.PROCESSING.ToString();
            var assets = dbInstance.All<AssetDetailsRealm>()
                              .Where(obj => obj.JobState == jobState);
            foreach (var asset in assets)
            {
                asset.JobState = ASSET_JOB_STATE.TO_BE_PROCESSED.ToString();
            }
            transaction.Commit();
        }

        /// <summary>
        /// Record selection is delegated to IsFailedAsset, where a retryCount of 0 means the
        /// per-record retry count is ignored.
        /// </summary>
        public void CorrectFailedFontsJobState(int retryCount = 0)
        {
            using var dbInstance = GetInstance();
            using var transaction = dbInstance.BeginWrite();
            var assetsToCorrect = GetFailedAssetsForCorrection(dbInstance, retryCount);
            foreach (var asset in assetsToCorrect)
            {
                asset.JobState = ASSET_JOB_STATE.TO_BE_PROCESSED.ToString();
            }
            transaction.Commit();
            // The managed objects are still readable here because dbInstance is only disposed when
            // the method ends.
            TriggerEvent(assetsToCorrect.Select(GetBinding).ToList(), DB_CRUD_OPERATION_NAME.UPDATE);
        }

        public IEnumerable<AssetDetails> FindAll()
        {
            using var dbInstance = GetInstance();
            var result = dbInstance.All<AssetDetailsRealm>().ToList();
            // An empty table yields Enumerable.Empty rather than an empty list.
            return !result.Any() ? Enumerable.Empty<AssetDetails>() : result.Select(GetBinding).ToList();
        }

        /// <summary>
        /// All-or-nothing: if any id already exists, the whole batch is rolled back, nothing is
        /// added, no event is raised and false is returned.
        /// </summary>
        public bool Insert(IList<AssetDetails> entities)
        {
            using var dbInstance = GetInstance();
            using var transaction = dbInstance.BeginWrite();

            foreach (var entity in entities)
            {
                var result = dbInstance.Find<AssetDetailsRealm>(entity.Id);
                if (result != null)
                {
                    transaction.Rollback();
                    return false;
                }
                // update: false adds new objects only; existing ids are already rejected by the
                // check above.
                dbInstance.Add(GetBindingToRealmObject(entity), false);
            }

            transaction.Commit();
            TriggerEvent(entities, DB_CRUD_OPERATION_NAME.ADD);
            return true;
        }

        public bool Upsert(IList<AssetDetails> entities)
        {
            using var dbInstance = GetInstance();
            dbInstance.Write(() =>
            {
                // update: true replaces records whose primary key already exists and adds the
                // rest.
                dbInstance.Add(entities.Select(GetBindingToRealmObject), update: true);
                _ = dbInstance.RefreshAsync();
            });

            // Every entity is reported as UPDATE, including ones that did not exist before; the
            // method always returns true.
            TriggerEvent(entities, DB_CRUD_OPERATION_NAME.UPDATE);
            return true;
        }

        public IList<string> GetSyncedAssetIds()
        {
            using var dbInstance = GetInstance();
            // The property name is taken from AssetDetails, so this filter only works while
            // AssetDetailsRealm has a property with the same name.
            string predicate = $"{nameof(AssetDetails.RemoteState)} == $0";
            var result = dbInstance.All<AssetDetailsRealm>().Filter(predicate, ASSET_REMOTE_STATE.SYNC.ToString());
            var assets = result.Select(GetBinding);
            return assets.Select(asset => asset.Id).ToList();
        }

        /// <summary>
        /// The filter is a delegate, not an expression, so it runs in memory over every sorted
        /// record, and it is evaluated again for each Count and for the Skip/Take pass.
        /// </summary>
        public AssetDetailsPaginationResult FindWithQuery(Func<AssetDetailsRealm, bool> filter, int pageSize = -1, int pageNo = 1, AssetSortOptions? sortOptions = null)
        {
            using var dbInstance = GetInstance();
            var realmQuery = dbInstance.All<AssetDetailsRealm>();
            var sortedQuery = AssetsRepositoryHelper.ApplySorting(realmQuery, sortOptions);
            var dbResult = sortedQuery.Where(filter);
            // A pageSize of zero or less means no paging: the page takes the whole filtered count.
            var limit = pageSize > 0 ? pageSize : dbResult.Count();
            // With pageSize 10 and pageNo 3, skip is 20; with 25 matches that page holds 5 records
            // and hasMore is false because 20 + 5 < 25 fails. A pageNo of zero or less is treated
            // as the first page. With the default pageSize of -1 and pageNo above 1 the computed
            // skip is negative, and Skip treats a negative count as 0.
            var skip = pageNo > 0 ? (pageNo - 1) * pageSize : 0;
            var totalCount = dbResult.Count();
            var pagedResult = dbResult.Skip(skip).Take(limit);
            var fontsList = pagedResult.Select(GetBinding).ToList();
            // A skip of 0 with a page of 10 out of 25 gives hasMore true.
            var hasMore = skip + limit < totalCount;
            return new AssetDetailsPaginationResult(fontsList, TotalCount: totalCount, pageNo, hasMore);
        }

        public IList<string> GetActiveAssetIds()
        {
            using var dbInstance = GetInstance();
            string predicate = $"{nameof(AssetDetails.LocalState)} == $0";
            var result = dbInstance.All<AssetDetailsRealm>().Filter(predicate, ASSET_LOCAL_STATE.ACTIVATED.ToString());
            var assets = result.Select(GetBinding);
            return assets.Select(asset => asset.Id).ToList();
        }

        /// <summary>
        /// Cursor-based paging: a caller passes the largest Cursor it has seen to get the next
        /// page. With cursor 0 and pageSize 50 it returns the 50 lowest-cursor processed records
        /// whose Cursor is above 0.
        /// </summary>
        public IList<AssetDetails> GetProcessedAssets(int cursor, int pageSize)
        {
            using var dbInstance = GetInstance();
            var successState = ASSET_JOB_STATE.PROCESSED.ToString();
            // The [c] modifier makes the job-state comparison case-insensitive; both numbers are
            // interpolated straight into the query text.
            var query = $"Cursor > {cursor} && JobState ==[c] \"{successState}\" SORT(Cursor ASC) LIMIT({pageSize})";
            var result = dbInstance.All<AssetDetailsRealm>().Filter(query);
            return result.Select(GetBinding).ToList();
        }

        public Dictionary<string, IList<AssetDetails>> GetActivatedRecordsByPsNames(IEnumerable<string> psNames)
        {
            using var dbInstance = GetInstance();

            var psNamesList = psNames.ToList();
            // An empty name list returns an empty dictionary without running any query.
            if (!psNamesList.Any())
            {
                return new Dictionary<string, IList<AssetDetails>>();
            }

            try
            {
                // Backslashes are doubled before quotes are escaped, so the backslash added for a
                // quote is not doubled again; a"b becomes a\"b inside the quoted literal.
                var escapedPsNames = psNamesList.Select(ps => ps.Replace("\\", "\\\\").Replace("\"", "\\\""));
                var quotedPsNames = string.Join(", ", escapedPsNames.Select(ps => $"\"{ps}\""));
                // Matches records whose local state is ACTIVATED or UNSYNCED and whose job state
                // is PROCESSED, with every state comparison case-insensitive.
                var query = $"FontMetaData.FontPsName IN {{{quotedPsNames}}} " +
                           $"AND (LocalState ==[c] \"{ASSET_LOCAL_STATE.ACTIVATED}\" OR LocalState ==[c] \"{ASSET_LOCAL_STATE.UNSYNCED}\") " +
                           $"AND JobState ==[c] \"{ASSET_JOB_STATE.PROCESSED}\"";

                logger.LogDebug(
                    "[GetActivatedRecordsByPsNames] Executing Realm Filter query for {Count} PostScript names",
                    psNamesList.Count);

                var filteredAssets = dbInstance.All<AssetDetailsRealm>().Filter(query);
                // Requested names with no matching record are simply absent from the dictionary,
                // and a name may map to several records.
                var result = filteredAssets
                    .AsEnumerable()
                    .Select(GetBinding)
                    .GroupBy(asset => asset.FontMetaData.FontPsName)
                    .ToDictionary(group => group.Key, group => (IList<AssetDetails>)group.ToList());

                logger.LogDebug(
                    "[GetActivatedRecordsByPsNames] Successfully retrieved {ResultCount} PostScript name groups",
                    result.Count);

                return result;
            }
            catch (Exception ex)
            {
                logger.LogError(ex,
                    "[GetActivatedRecordsByPsNames] Realm Filter query failed. Falling back to in-memory filtering. PostScript names count: {Count}, Error: {Message}",
                    psNamesList.Count, ex.Message);

                try
                {
                    // The HashSet makes each name check constant-time during the in-memory
                    // filtering below.
                    var psNameSet = new HashSet<string>(psNamesList);
                    // Unlike the primary query, these state checks are exact, case-sensitive
                    // string comparisons, and records without metadata or a PostScript name are
                    // excluded before binding.
                    var filteredAssets = dbInstance.All<AssetDetailsRealm>()
                        .Where(asset =>
                            (asset.LocalState == ASSET_LOCAL_STATE.ACTIVATED.ToString() || asset.LocalState == ASSET_LOCAL_STATE.UNSYNCED.ToString())
                            && asset.JobState == ASSET_JOB_STATE.PROCESSED.ToString()
                            && asset.FontMetaData != null
                            && !string.IsNullOrEmpty(asset.FontMetaData.FontPsName));

                    var result = filteredAssets
                        .AsEnumerable()
                        .Select(GetBinding)
                        .Where(asset => psNameSet.Contains(asset.FontMetaData.FontPsName))
                        .GroupBy(asset => asset.FontMetaData.FontPsName)
                        .ToDictionary(group => group.Key, group => (IList<AssetDetails>)group.ToList());

                    logger.LogWarning(
                        "[GetActivatedRecordsByPsNames] Fallback query succeeded, retrieved {ResultCount} PostScript name groups",
                        result.Count);

                    return result;
                }
                catch (Exception fallbackEx)
                {
                    logger.LogError(fallbackEx,
                        "[GetActivatedRecordsByPsNames] CRITICAL: Both primary and fallback queries failed. Returning empty result. PostScript names count: {Count}",
                        psNamesList.Count);

                    // Callers get the same empty dictionary as when nothing matched.
                    return new Dictionary<string, IList<AssetDetails>>();
                }
            }
        }

        public Dictionary<string, IList<AssetDetails>> GetActivatedFontsWithDuplicatePsNames()
        {
            using var dbInstance = GetInstance();

            try
            {
                // Only activated or unsynced, processed records with a non-empty PostScript name
                // take part, so the grouping key below is never null or empty.
                var query = $"(LocalState ==[c] \"{ASSET_LOCAL_STATE.ACTIVATED}\" OR LocalState ==[c] \"{ASSET_LOCAL_STATE.UNSYNCED}\") " +
                           $"AND JobState ==[c] \"{ASSET_JOB_STATE.PROCESSED}\" " +
                           $"AND FontMetaData != nil " +
                           $"AND FontMetaData.FontPsName != nil AND FontMetaData.FontPsName != \"\"";

                logger.LogDebug("[GetActivatedFontsWithDuplicatePsNames] Executing Realm Filter query to find duplicate PostScript names");

                var activatedAssets = dbInstance.All<AssetDetailsRealm>().Filter(query);
                var duplicatePsNamesDict = activatedAssets
                    .AsEnumerable()
                    .Select(GetBinding)
                    .GroupBy(asset => asset.FontMetaData.FontPsName)
                    .Where(group => group.Count() > 1)
                    .ToDictionary(group => group.Key, group => (IList<AssetDetails>)group.ToList());

                if (duplicatePsNamesDict.Any())
                {
                    logger.LogWarning(
                        "[GetActivatedFontsWithDuplicatePsNames] Found {Count} PostScript names with duplicate activated fonts",
                        duplicatePsNamesDict.Count);
                }
                else
                {
                    logger.LogDebug("[GetActivatedFontsWithDuplicatePsNames] No duplicate PostScript names found");
                }

                return duplicatePsNamesDict;
            }
            catch (Exception ex)
            {
                logger.LogError(ex,
                    "[GetActivatedFontsWithDuplicatePsNames] Failed to query for duplicate PostScript names. Returning empty result. Error: {Message}",
                    ex.Message);

                // A query failure returns an empty dictionary, the same result as when no
                // duplicates exist.
                return new Dictionary<string, IList<AssetDetails>>();
            }
        }

        private static List<AssetDetailsRealm> GetFailedAssetsForCorrection(Realm dbInstance, int retryCount)
        {
            // Loads the whole table and filters in memory, because the check in IsFailedAsset is
            // plain C#.
            var assets = dbInstance.All<AssetDetailsRealm>().ToList();
            return assets.Where(asset => IsFailedAsset(asset, retryCount)).ToList();
        }

        /// <summary>
        /// An asset qualifies only if its job state is PROCESSED and its local state is in either
        /// error list. With retryCount 3, an asset with RetryCount 3 qualifies and one with
        /// RetryCount 4 does not; with retryCount 0 the count is ignored.
        /// </summary>
        private static bool IsFailedAsset(AssetDetailsRealm asset, int retryCount)
        {
            var hasSuccessState = asset.JobState == ASSET_JOB_STATE.PROCESSED.ToString();
            if (!hasSuccessState) return false;

            var errorStates = LocalStateConstant.SyncErrorStates.Concat(LocalStateConstant.UnsyncErrorStates).ToList();
            bool hasErrorState = errorStates.Contains(asset.LocalState);

            return retryCount > 0 ? hasErrorState && !(asset.RetryCount > retryCount) : hasErrorState;
        }

        private void TriggerEvent(IList<AssetDetails> entities, DB_CRUD_OPERATION_NAME opName)
        {
            // Nothing is raised when there are no subscribers or the list is empty.
            if (CollectionChangeEvent is not null && entities.Any())
            {
                var assetChange = new AssetDetailChange(entities, opName);
                // Fire-and-forget: the returned task is discarded, so a handler's exception does
                // not reach the caller.
                _ = Task.Run(() => CollectionChangeEvent.Invoke(assetChange));
            }
        }

        private Realm GetInstance()
        {
            // Each call returns a new instance that the caller must dispose, which every method
            // here does with using.
            return Realm.GetInstance(dbConfig);
        }

        private AssetDetailsRealm GetBindingToRealmObject(AssetDetails data)
        {
            return new AssetDetailsRealm(data);
        }

        private static AssetDetails GetBinding(AssetDetailsRealm realmData)
        {
            // The stored longs are read as DateTime ticks, giving values of unspecified kind.
            var serverModificationDate = new DateTime(realmData.ServerModifiedAt);
            var localModificationDate = new DateTime(realmData.LocalModifiedAt);
            var fontMetaData = GetBindingToFontMetaData(realmData.FontMetaData);
            var familyMetaData = GetBindingToFamilyMetaData(realmData.FamilyMetaData);
            return new AssetDetails(realmData.Id, realmData.FontMd5, realmData.FamilyId, realmData.UserId, realmData.RemoteState, realmData.LocalState,
                        realmData.DownloadPath, realmData.ActivationPath, serverModificationDate, localModificationDate,
                        fontMetaData, familyMetaData, realmData.RetryCount, realmData.JobState, realmData.FileName, realmData.ErrorMsg, realmData.Cursor);
        }

        private static FontMetaData GetBindingToFontMetaData(FontMetaDataRealm data)
        {
            var classificationData = GetBindingToClassificationData(data.ClassificationData);
            var visualPropertiesData = GetBindingToVisualPropertiesData(data.VisualProperties);
            // Languages is split on comma plus space and Categories on a bare comma: "Latin,
            // Greek" gives Latin and Greek, while "serif, display" as categories would keep a
            // leading space on display.
            return new FontMetaData(data.FontName, data.FontUrl, data.FontPsName, data.FontFormat, data.SortKey, data.Languages.Split(", "),
                data.IsPrivateFont, data.IsCustomFont, data.Categories.Split(","), classificationData, visualPropertiesData);
        }

        private static Classification GetBindingToClassificationData(ClassificationRealm? data)
        {
            // A null input still yields a Classification object, with every field null.
            return new Classification(data?.Weight, data?.Stretch, data?.Style);
        }

        private static VisualProperties GetBindingToVisualPropertiesData(VisualPropertiesRealm? data)
        {
            // A null input still yields a VisualProperties object, with every field null.
            return new VisualProperties(data?.Width, data?.XHeight, data?.Weight, data?.Slant, data?.Contrast);
        }

        private static FamilyMetaData GetBindingToFamilyMetaData(FamilyMetaDataRealm data)
        {
            return new FamilyMetaData(data.FamilyName, data.FoundryName, data.FamilyUrl);
        }
    }
}
