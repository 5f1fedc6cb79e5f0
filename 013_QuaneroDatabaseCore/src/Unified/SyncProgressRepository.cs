/*
 * Persists per-user sync progress and builds a snapshot of sync counters from three other
 * repositories. CalculateSyncProgressContext only reads. It gets processed, unprocessed and synced
 * asset counts from the synced-assets repository. It gets pending sync requests from the
 * activation-requests repository and failed activations that are not in progress from the
 * activation-record repository. It then packs these counts into a SyncProgressContext. The other
 * methods save or remove stored progress, which is keyed by user ID.
 */
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Results;
using Quanero.Database.Core.Realm;

namespace Quanero.Database.Core.Unified
{
    public class SyncProgressRepository : RealmBaseEntityRepository<SyncProgress, SyncProgressDto>, ISyncProgressRepository
    {
        /// <summary>
        /// These collaborators come from the container and are used only for the read-only counts
        /// in CalculateSyncProgressContext.
        /// </summary>
        private readonly IUserSyncedAssetsRepository _userSyncedAssetsRepository;
        private readonly IFontActivationRequestsRepository _fontActivationRequestsRepository;
        private readonly IFontActivationRecordRepository _activatedFontRepository;

        public SyncProgressRepository(
            IUnifiedDbSetup dbSetup,
            IUserSyncedAssetsRepository userSyncedAssetsRepository,
            IFontActivationRequestsRepository fontActivationRequestsRepository,
            IFontActivationRecordRepository activatedFontRepository) : base(dbSetup.CreateConnection)
        {
            _userSyncedAssetsRepository = userSyncedAssetsRepository;
            _fontActivationRequestsRepository = fontActivationRequestsRepository;
            _activatedFontRepository = activatedFontRepository;
        }

        public SyncProgressContext CalculateSyncProgressContext(string userId)
        {
            // The value passed as the total is the count of processed assets (true) plus unprocessed
            // assets, and the remaining count is the count of unprocessed assets (false).
            var remainingNumberOfAssetsToSync = _userSyncedAssetsRepository.GetCountByProcessedStateForUser(userId, false);
            // For example, 30 processed and 12 unprocessed assets give a total of 42, with 12
            // remaining.
            var totalNumberOfAssetsToSync = _userSyncedAssetsRepository.GetCountByProcessedStateForUser(userId, true) + remainingNumberOfAssetsToSync;
            // The synced count comes from a separate query, so it need not equal the total minus
            // the remaining count.
            var syncedAssetsCount = _userSyncedAssetsRepository.GetSyncedAssetsCountForUser(userId);
            var activationRequestsCount = _fontActivationRequestsRepository.GetPendingSyncRequestsCount(userId);
            // Each count is a separate call, so the five values are not read together as one
            // consistent view.
            var failedActivatedFontsCount = _activatedFontRepository.GetFailedActivatedFontsCountWhichAreNotInProgress(
                userId);

            return new SyncProgressContext(
                totalNumberOfAssetsToSync: totalNumberOfAssetsToSync,
                leftNumberOfAssetsToSync: remainingNumberOfAssetsToSync,
                syncedAssetsCount: syncedAssetsCount,
                fontActivationRequestsCount: activationRequestsCount,
                failedActivatedFontsCount: failedActivatedFontsCount
            );
        }

        public void SaveSyncProgress(SyncProgress progress) => Add(progress, true);

        public void DeleteByUserId(string userId)
        {
            // The user ID is the lookup key for the stored progress. When nothing is found, the
            // call does nothing.
            SyncProgress? entity = GetById(userId);
            if (entity != null) Delete(entity);
        }

        #region Unified mapping

        /// <summary>
        /// Both directions of the mapping are delegated to the DTO's own conversion methods.
        /// </summary>
        protected override SyncProgress ToDomain(SyncProgressDto realmEntity) => realmEntity.ToDomain();

        protected override SyncProgressDto ToRealm(SyncProgress domainEntity) => SyncProgressDto.FromDomain(domainEntity);

        #endregion
    }
}
