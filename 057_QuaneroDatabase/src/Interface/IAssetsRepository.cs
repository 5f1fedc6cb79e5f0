/*
 * Asset repository contract adding change events, paged and sorted queries, id lookups and
 * job-state corrections to the generic CRUD set.
 */
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Database.DataModal;
using Quanero.Database.RealmModel;


namespace Quanero.Database.Interface
{
    public interface IAssetsRepository : IRepository<AssetDetails>
    {
        public event Func<AssetDetailChange, Task>? CollectionChangeEvent;
        /// <summary>
        /// The filter is a plain delegate rather than an expression, and paging and sorting default
        /// to -1, -1 and null.
        /// </summary>
        AssetDetailsPaginationResult FindWithQuery(Func<AssetDetailsRealm, bool> filter, int pageSize = -1, int pageNo = -1, AssetSortOptions? sortOptions=null);
        IList<AssetDetails> FindByIds(IList<string> ids);
        void CorrectJobState();
        IList<string> GetSyncedAssetIds();
        /// <summary>
        /// retryCount defaults to 0 when omitted.
        /// </summary>
        void CorrectFailedFontsJobState(int retryCount = 0);
        IList<string> GetActiveAssetIds();
        IList<AssetDetails> GetProcessedAssets(int cursor, int pageSize);
        Dictionary<string, IList<AssetDetails>> GetActivatedRecordsByPsNames(IEnumerable<string> psNames);
        Dictionary<string, IList<AssetDetails>> GetActivatedFontsWithDuplicatePsNames();
    }
}
