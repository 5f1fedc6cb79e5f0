/*
 * Repository for font activation records, with counts, paging, and filters by user, source, state
 * and activation type. Several lookups are batched: they take many psNames, MD5s, activation ids
 * or paths and return dictionaries keyed by those values. They use lists where one key can map to
 * several records. Writes include the installed-fonts upsert, deletes by activation id or by age,
 * and reconciliation after cleanup, and the RecordsChanged event reports changes to subscribers.
 */
using System;
using System.Collections.Generic;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Events;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.Repositories;

public interface IFontActivationRecordRepository : IEntityRepository<FontActivationRecord>
{
    event EventHandler<FontActivationRecordsChangedEventArgs> RecordsChanged;
    
    /// <summary>
    /// deleteOlderLocalAssets is true unless a caller passes false.
    /// </summary>
    UpsertInstalledFontsResult UpsertInstalledFonts(IList<FontActivationRecord> activationRecords,
        DateTime verifiedAt, bool deleteOlderLocalAssets = true);
    
    int GetCount();
    
    int GetActivatedFontsCount();
    
    IEnumerable<FontActivationRecord>GetPaged(int skip, int take);

    Dictionary<string, IList<FontActivationRecord>> GetRecordsByPsNames(IEnumerable<string> psNames);

    /// <summary>
    /// psNames defaults to null and minActivatedCount to 2. Each value is a read-only list, unlike
    /// the lists GetRecordsByPsNames returns.
    /// </summary>
    Dictionary<string, IReadOnlyList<FontActivationRecord>> GetConflictingRecords(IEnumerable<string> psNames = null,
        int minActivatedCount = 2);

    /// <summary>
    /// Unlike the MD5 and psName lookups, each activation id maps to a single record rather than a
    /// list.
    /// </summary>
    Dictionary<string, FontActivationRecord> GetRecordByActivationIds(IEnumerable<string> activationIds);

    Dictionary<string, IList<FontActivationRecord>> GetRecordsByMd5s(IEnumerable<string> md5s);

    ISet<string> GetFontsEligibleForEventualConsistency();

    IList<string> FilterPsNamesByActivationType(IEnumerable<string> psNames, ActivationType activationType);

    IList<string> FilterMd5sByActivationType(IEnumerable<string> md5s, ActivationType activationType);

    UserFontStatusCount GetCountsByUserId(string userId, FontSource source);

    int GetFontsToCleanupCount(string userId);

    IList<FontActivationRecord> GetFontsToCleanup(string userId, PaginationInput paginationInput);

    int ReconcileActivationRecordsAfterCleanup(IEnumerable<string> failedPaths);

    IEnumerable<FontActivationRecord> GetRecordsBySourceAndState(FontSource source, FontActivationState state);

    Dictionary<string, FontActivationRecord> GetRecordsByPaths(IEnumerable<string> paths);

    IList<FontActivationRecord> GetCandidateRecordsForDeactivation(
        IEnumerable<string> excludePsNames,
        int limit);

    IReadOnlyList<UserTempActivationRecord> GetActivatedTemporaryRecordsForUser(string userId);

    int DeleteByActivationIds(IList<string> activationIds);

    int DeleteStaleDeactivatedRemoteRecords(DateTime lastUserActionBefore);

    IList<FontActivationRecord> GetFontsEligibleToRetry(string userId);

    int GetFailedActivatedFontsCountWhichAreNotInProgress(string userId);

    IList<FontActivationRecord> GetAllRemoteRecordsWithoutMetaData(string userId, FontActivationState? state = null);
}
