/*
 * Stores font activation records in Realm and raises RecordsChanged with the modified and deleted
 * records after each write that changes something. Most methods open their own realm through
 * ConnectionFactory and turn DTOs into domain records before that realm is disposed. States,
 * sources, activation types and statuses are stored as enum names, so queries compare against
 * ToString values. Multi-record writes run in one transaction, and the event is raised only after
 * commit. Lookups by several values build IN clauses with BuildInClause, passing a placeholder
 * offset when earlier $n arguments are already in use, and add an entry for each requested key
 * that matched no record.
 */
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Events;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Contracts.Results;
using Quanero.Database.Core.Realm;
using Quanero.Shareable.Core.Extensions;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quanero.Database.Core.Unified;

/// <summary>
/// Realm implementation of the unified font activation records repository.
/// </summary>
public class FontActivationRecordRepository : RealmBaseEntityRepository<FontActivationRecord, FontActivationRecordDto>, IFontActivationRecordRepository
{
    /// <summary>
    /// Name of the DTO's PsName property, used as the field name in IN clauses that select or
    /// exclude records by PsName.
    /// </summary>
    private const string PsNameField = nameof(FontActivationRecordDto.PsName);

    /// <summary>
    /// Initializes a new instance of the <see cref="FontActivationRecordRepository"/> class.
    /// </summary>
    /// <param name="unifiedDbSetup">Setup defining how to connect to the unified font activation store.</param>
    public FontActivationRecordRepository(IUnifiedDbSetup unifiedDbSetup) : base(unifiedDbSetup.CreateConnection) { }

    /// <inheritdoc/>
    public event EventHandler<FontActivationRecordsChangedEventArgs>? RecordsChanged;

    /// <inheritdoc/>
    public override void Add(FontActivationRecord entity)
    {
        base.Add(entity);
        // The event is raised after the base write, with the added record as its only modified
        // item.
        RaiseRecordsChanged([entity], []);
    }

    /// <inheritdoc/>
    public override void BulkAdd(IEnumerable<FontActivationRecord> entities)
    {
        // Materialized once, so the same records reach both the base write and the event and a
        // lazy sequence is not enumerated twice.
        var records = entities.ToList();
        base.BulkAdd(records);
        RaiseRecordsChanged(records, []);
    }

    /// <inheritdoc/>
    public override void DeleteAll()
    {
        // Every record is captured before the delete, because nothing can be read back after the
        // base call removes them; the event then reports them all as deleted.
        var deleted = new List<FontActivationRecord>();
        deleted.AddRange(GetAll());
        var deletedRecords = new List<FontActivationRecord>(deleted);

        base.DeleteAll();
        RaiseRecordsChanged([], deletedRecords);
    }

    /// <inheritdoc/>
    public override void Update(FontActivationRecord entity)
    {
        // The existence check uses its own realm. Updating a record that is not stored does
        // nothing and raises no event.
        using var realm = ConnectionFactory();
        var existingDto = realm.Find<FontActivationRecordDto>(GetPrimaryKey(entity));

        if (existingDto is null)
            return;

        base.Update(entity);
        RaiseRecordsChanged([entity], []);
    }

    /// <inheritdoc/>
    public override void BulkUpdate(IEnumerable<FontActivationRecord> entities)
    {
        // An empty batch returns before any realm or transaction is opened, so no event is raised.
        var records = entities.ToList();
        if (records.Count == 0)
            return;

        using var realm = ConnectionFactory();
        using var transaction = realm.BeginWrite();

        // A stored record with one of these ids is overwritten directly below, so the sibling pass
        // must not treat it as a sibling as well.
        var incomingActivationIds = records
            .Select(r => r.ActivationId)
            .ToHashSet();

        // Keeps one incoming record per path, compared without case and keyed by the lowercased
        // path to match the stored PathLower. The first record wins, so "Fonts/A.otf" and
        // "fonts/a.otf" in one batch give the single key "fonts/a.otf" holding the former. Records
        // with a null or empty FontPath take no part in the sibling pass.
        var incomingByPathLower = records
            .Where(r => !string.IsNullOrEmpty(r.FontPath))
            .GroupBy(r => r.FontPath!, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key.ToLowerInvariant(), g => g.First());

        // A copy, so siblings appended below go into the event list without changing records.
        var modified = records.ToList();
        foreach (var record in records)
        {
            // Upserts by primary key inside the open transaction. The sibling query below
            // therefore also sees these rows, and the id check skips them.
            realm.Add(ToRealm(record), update: true);
        }

        if (incomingByPathLower.Count > 0)
        {
            // Creates one placeholder per key, so two keys give the filter PathLower IN {$0, $1},
            // with the keys passed as $0 and $1.
            var pathInClause = string.Join(", ", incomingByPathLower.Keys.Select((_, i) => $"${i}"));
            var orphanedRecords = realm.All<FontActivationRecordDto>()
                .Filter($"PathLower IN {{{pathInClause}}}", incomingByPathLower.Keys.Select(key => (QueryArgument)key).ToArray());

            // A stored record that shares a path with an incoming one but has another ActivationId
            // takes over the incoming record's state, target, status, method, handle, scope, user
            // and times, provided both have the same Source. Its own id, path and remaining fields
            // stay as they are.
            foreach (var oldRecord in orphanedRecords)
            {
                if (incomingActivationIds.Contains(oldRecord.ActivationId))
                    continue;

                if (!incomingByPathLower.TryGetValue(oldRecord.PathLower, out var incoming))
                    continue;

                // Source is compared without case because the DTO holds a string and the domain
                // record holds an enum.
                if (!string.Equals(oldRecord.Source, incoming.Source.ToString(), StringComparison.OrdinalIgnoreCase))
                    continue;

                oldRecord.State = incoming.State.ToString();
                oldRecord.TargetActivationState = incoming.TargetActivationState.ToString();
                oldRecord.OperationStatus = incoming.OperationStatus.ToString();
                oldRecord.Method = incoming.Method.ToString();
                oldRecord.RegistrationHandle = incoming.RegistrationHandle;
                oldRecord.Scope = incoming.Scope.ToString();
                oldRecord.UserId = incoming.UserId;
                // Incoming times are stored with a zero offset: a Local time is converted to UTC
                // first, any other Kind is treated as UTC.
                oldRecord.VerifiedStateTime = new DateTimeOffset(incoming.VerifiedStateTime.Kind == DateTimeKind.Local ? incoming.VerifiedStateTime.ToUniversalTime() : incoming.VerifiedStateTime, TimeSpan.Zero);
                oldRecord.LastUserActionTime = new DateTimeOffset(incoming.LastUserActionTime.Kind == DateTimeKind.Local ? incoming.LastUserActionTime.ToUniversalTime() : incoming.LastUserActionTime, TimeSpan.Zero);
                // Converted after the field copies, so the event carries the updated values.
                modified.Add(ToDomain(oldRecord));
            }
        }

        // After commit, the event carries the incoming records plus every sibling that was
        // changed.
        transaction.Commit();
        RaiseRecordsChanged(modified, []);
    }

    /// <inheritdoc/>
    public override void Delete(FontActivationRecord entity)
    {
        using var realm = ConnectionFactory();
        var primaryKey = GetPrimaryKey(entity);
        var existingDto = realm.Find<FontActivationRecordDto>(primaryKey);

        // A missing record is a no-op and raises no event.
        if (existingDto is null)
            return;

        // Converted before the base delete removes the stored object, so the event reports the
        // record as it was stored rather than the caller's copy.
        var deleted = ToDomain(existingDto);
        base.Delete(entity);
        RaiseRecordsChanged([], [deleted]);
    }

    /// <inheritdoc/>
    public int GetCount()
    {
        using var realm = ConnectionFactory();
        return realm.All<FontActivationRecordDto>().Count();
    }

    /// <inheritdoc/>
    public int GetActivatedFontsCount()
    {
        using var realm = ConnectionFactory();
        // Activated records are found by comparing State with the Activated enum name.
        return realm.All<FontActivationRecordDto>()
            .Count(r => r.State == FontActivationState.Activated.ToString());
    }

    /// <inheritdoc/>
    public IEnumerable<FontActivationRecord> GetPaged(int skip, int take)
    {
        using var realm = ConnectionFactory();
        // Loads every record and cuts the page in memory. No sort is applied, so pages follow the
        // realm's result order; skip 20 and take 10 return records 21 to 30 of that order.
        var dtos = realm.All<FontActivationRecordDto>().ToList();
        var records = new List<FontActivationRecord>();
        records.AddRange(dtos.Skip(skip).Take(take).Select(ToDomain));
        return records;
    }

    /// <inheritdoc/>
    public Dictionary<string, FontActivationRecord?> GetRecordByActivationIds(IEnumerable<string> activationIds)
    {
        using var realm = ConnectionFactory();

        // Used as is when the input is already a read-only list; otherwise it is copied once for
        // the clause.
        var activationIdList = activationIds as IReadOnlyList<string> ?? [.. activationIds];
        var activationIdInClause = BuildInClause(nameof(FontActivationRecordDto.ActivationId), activationIdList);

        var dtos = realm.All<FontActivationRecordDto>()
            .Filter(activationIdInClause.clause, activationIdInClause.args.Select(arg => (QueryArgument)arg).ToArray());

        var result = new Dictionary<string, FontActivationRecord?>();
        foreach (var dto in dtos)
        {
            // Keyed by the stored ActivationId, using the default case-sensitive comparer.
            result[dto.ActivationId] = ToDomain(dto);
        }

        // Requested ids with no record are added with a null value. TryAdd leaves found ids and
        // repeated requests untouched, so each requested id appears exactly once.
        foreach (var id in activationIds)
        {
            result.TryAdd(id, null);
        }

        return result;
    }

    /// <inheritdoc/>
    public Dictionary<string, IList<FontActivationRecord>> GetRecordsByPsNames(IEnumerable<string> psNames)
    {
        using var realm = ConnectionFactory();
        var result = new Dictionary<string, IList<FontActivationRecord>>();
        var psNamesList = psNames as IReadOnlyList<string> ?? [.. psNames];
        // Holds the clause text and arguments of the IN filter over PsName.
        var psNamesWereMissing = BuildInClause(PsNameField, psNamesList);

        var dtos = realm.All<FontActivationRecordDto>()
            .Filter(psNamesWereMissing.clause, psNamesWereMissing.args.Select(arg => (QueryArgument)arg).ToArray());

        // Records sharing a PsName are collected into one list per name.
        foreach (var dto in dtos)
        {
            if (result.TryGetValue(dto.PsName, out var existing))
            {
                existing.Add(ToDomain(dto));
            }
            else
            {
                result[dto.PsName] = new List<FontActivationRecord> { ToDomain(dto) };
            }
        }

        // Names with no record map to an empty list, so every requested name is a key.
        foreach (var psName in psNames)
        {
            result.TryAdd(psName, []);
        }

        return result;
    }

    /// <inheritdoc/>
    public Dictionary<string, IReadOnlyList<FontActivationRecord>> GetConflictingRecords(IEnumerable<string>? psNames = null, int minActivatedCount = 2)
    {
        using var realm = ConnectionFactory();

        // Blank names are dropped and names differing only in case are merged. A null sequence
        // leaves the list empty, which means all PsNames are considered.
        var requestedPsNames = psNames?.Where(psName => !string.IsNullOrWhiteSpace(psName))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList()
            ?? [];

        // Only Activated records can conflict.
        var activatedDtos = realm.All<FontActivationRecordDto>()
            .Filter("State == $0", FontActivationState.Activated.ToString());

        if (requestedPsNames.Count > 0)
        {
            var psNamesWereMissing = BuildInClause(PsNameField, requestedPsNames);

            activatedDtos = activatedDtos.Filter(psNamesWereMissing.clause, psNamesWereMissing.args.Select(arg => (QueryArgument)arg).ToArray());
        }

        var result = new Dictionary<string, IReadOnlyList<FontActivationRecord>>(StringComparer.OrdinalIgnoreCase);
        // Grouping uses the default case-sensitive comparer, while result ignores case. Two groups
        // whose names differ only in case therefore share one key, and a later qualifying group
        // replaces an earlier one.
        var groupedByPsName = activatedDtos.AsEnumerable().GroupBy(r => r.PsName);
        foreach (var group in groupedByPsName)
        {
            // Copies of one font at the same path, compared without case, count once. Example:
            // activated records at "A.otf", "a.otf" and "B.otf" under one PsName reduce to two,
            // which meets the default minActivatedCount of 2.
            var deduplicatedRecords = group.GroupBy(r => r.Path, StringComparer.OrdinalIgnoreCase)
                .Select(pathGroup => pathGroup.First())
                .Select(ToDomain)
                .ToList();

            if (deduplicatedRecords.Count >= minActivatedCount)
            {
                result[group.Key] = deduplicatedRecords;
            }
        }

        // Requested names without enough activated copies map to an empty list. With no names
        // requested, only the conflicts found are returned.
        foreach (var psName in requestedPsNames)
        {
            result.TryAdd(psName, []);
        }

        return result;
    }

    /// <inheritdoc/>
    public Dictionary<string, IList<FontActivationRecord>> GetRecordsByMd5s(IEnumerable<string> md5s)
    {
        using var realm = ConnectionFactory();

        var md5sList = md5s as IReadOnlyList<string> ?? [.. md5s];
        var md5sWereMissing = BuildInClause(nameof(FontActivationRecordDto.Md5), md5sList);

        var dtos = realm.All<FontActivationRecordDto>()
            .Filter(md5sWereMissing.clause, md5sWereMissing.args.Select(arg => (QueryArgument)arg).ToArray());

        var result = new Dictionary<string, IList<FontActivationRecord>>();
        foreach (var dto in dtos)
        {
            // Records are grouped into one list per stored Md5.
            if (result.TryGetValue(dto.Md5, out var existing))
            {
                existing.Add(ToDomain(dto));
            }
            else
            {
                result[dto.Md5] = new List<FontActivationRecord> { ToDomain(dto) };
            }
        }
        // Md5s with no record map to an empty list, so every requested value is a key.
        foreach (var md5 in md5s)
        {
            result.TryAdd(md5, []);
        }

        return result;
    }

    /// <inheritdoc/>
    public ISet<string> GetFontsEligibleForEventualConsistency()
    {
        using var realm = ConnectionFactory();
        // The type and status filters run in the query, while the case-insensitive comparison of
        // State against its target runs in memory after ToList. Returns the ActivationIds of
        // permanent records whose registration succeeded but whose state still differs from its
        // target.
        var query = "ActivationType == $0 AND OperationStatus == $1";
        return realm.All<FontActivationRecordDto>()
            .Filter(query, ActivationType.Permanent.ToString(), FontOperationStatus.RegistrationSucceeded.ToString())
            .ToList()
            .Where(record => !string.Equals(record.State, record.TargetActivationState, StringComparison.OrdinalIgnoreCase))
            .Select(record => record.ActivationId)
            .ToHashSet();
    }

    /// <inheritdoc/>
    public IList<string> FilterPsNamesByActivationType(IEnumerable<string> psNames, ActivationType activationType)
    {
        return FilterPsNamesOrMd5ByActivationType(psNames, activationType, PsNameField, static record => record.PsName);
    }

    /// <inheritdoc/>
    public IList<string> FilterMd5sByActivationType(IEnumerable<string> md5s, ActivationType activationType)
    {
        return FilterPsNamesOrMd5ByActivationType(md5s, activationType, nameof(FontActivationRecordDto.Md5), static record => record.Md5);
    }

    /// <inheritdoc/>
    public UserFontStatusCount GetCountsByUserId(string userId, FontSource source)
    {
        using var realm = ConnectionFactory();
        // Reads only records of this user and source and sorts each into one of four
        // state-to-target pairs.
        var query = realm.All<FontActivationRecordDto>()
            .Filter($"{nameof(FontActivationRecordDto.UserId)} == $0 && {nameof(FontActivationRecordDto.Source)} == $1",
                userId,
                source.ToString());

        int total = 0, activatedToDeactivated = 0, deactivatedToActivated = 0, activatedToActivated = 0, deactivatedToDeactivated = 0;
        var activated = FontActivationState.Activated.ToString();
        var deactivated = FontActivationState.Deactivated.ToString();

        foreach (var dto in query)
        {
            total++;

            var isActual   = string.Equals(dto.State, activated, StringComparison.OrdinalIgnoreCase);
            var isInactual = string.Equals(dto.State, deactivated, StringComparison.OrdinalIgnoreCase);
            var isTargetActual   = string.Equals(dto.TargetActivationState, activated, StringComparison.OrdinalIgnoreCase);
            var isTargetInactual = string.Equals(dto.TargetActivationState, deactivated, StringComparison.OrdinalIgnoreCase);

            // Pairs are checked in a fixed order. A record whose State or target is neither
            // Activated nor Deactivated adds to total only. Example: State Deactivated with target
            // Activated increments deactivatedToActivated.
            if (isActual && isTargetActual)
                activatedToActivated++;
            else if (isInactual && isTargetInactual)
                deactivatedToDeactivated++;
            else if (isInactual && isTargetActual)
                deactivatedToActivated++;
            else if (isActual && isTargetInactual)
                activatedToDeactivated++;
        }

        // Constructor order is total, deactivated-to-activated, activated-to-deactivated,
        // activated-to-activated, then deactivated-to-deactivated, which is not the order the
        // counters are declared in.
        return new UserFontStatusCount(total, deactivatedToActivated, activatedToDeactivated, activatedToActivated, deactivatedToDeactivated);
    }

    /// <inheritdoc/>
    public int GetFontsToCleanupCount(string userId)
    {
        using var realm = ConnectionFactory();
        // Counts the same query that GetFontsToCleanup pages through, so the two agree.
        return GetFontsToCleanupQuery(realm, userId).Count();
    }

    /// <inheritdoc/>
    public IList<FontActivationRecord> GetFontsToCleanup(string userId, PaginationInput paginationInput)
    {
        using var realm = ConnectionFactory();
        var query = GetFontsToCleanupQuery(realm, userId);

        // Page is 1-based: page 3 with PageSize 20 gives a skip of 40 and returns records 41 to 60
        // in query order. A page of 0 or less gives a skip at or below zero, so the first page is
        // returned.
        var skip = (paginationInput.Page - 1) * paginationInput.PageSize;
        var itemsToSkip = 0;
        var result = new List<FontActivationRecord>();

        // Walks the live result lazily, converting only the records of the requested page and
        // stopping once the page is full.
        foreach (var record in query)
        {
            if (itemsToSkip < skip)
            {
                itemsToSkip++;
                continue;
            }

            if (result.Count >= paginationInput.PageSize)
            {
                break;
            }

            result.Add(ToDomain(record));
        }

        return result;
    }

    /// <inheritdoc/>
    public int ReconcileActivationRecordsAfterCleanup(IEnumerable<string> failedPaths)
    {
        using var realm = ConnectionFactory();
        // All changes run in one transaction, and the event is raised after commit.
        using var transaction = realm.BeginWrite();

        // Failed paths are matched against each record's Path without regard to case.
        var failed = new HashSet<string>(failedPaths, StringComparer.OrdinalIgnoreCase);

        var sourceRemote = FontSource.Remote.ToString();
        var modifiedCount = 0;

        var modified = new List<FontActivationRecord>();
        var deleted = new List<FontActivationRecord>();
        var deactivated = FontActivationState.Deactivated.ToString();
        // Every record is read; the loop keeps the Remote ones and skips the rest.
        var allRemoteRecords = realm.All<FontActivationRecordDto>();
        foreach (var dto in allRemoteRecords)
        {
            if (!string.Equals(dto.Source, sourceRemote, StringComparison.OrdinalIgnoreCase))
                continue;

            // A Remote record is removed when it is already Deactivated or its path is not among
            // the failed ones, and its domain copy is taken before Remove. Example: remote records
            // at failed path P (Activated), at path Q (Activated) and at P (Deactivated) give one
            // modified and two deleted, and the method returns 3.
            if (string.Equals(dto.State, deactivated, StringComparison.OrdinalIgnoreCase) || !failed.Contains(dto.Path))
            {
                deleted.Add(ToDomain(dto));
                realm.Remove(dto);
                continue;
            }

            // A remaining record, not Deactivated and at a failed path, is kept and queued for
            // deactivation: its target becomes Deactivated and its registration is marked in
            // progress.
            dto.TargetActivationState = deactivated;
            dto.OperationStatus = FontOperationStatus.RegistrationInProgress.ToString();
            modified.Add(ToDomain(dto));
            modifiedCount++;
        }

        transaction.Commit();

        RaiseRecordsChanged(modified, deleted);

        return modifiedCount + deleted.Count;
    }

    /// <inheritdoc/>
    public Dictionary<string, FontActivationRecord?> GetRecordsByPaths(IEnumerable<string> paths)
    {
        using var realm = ConnectionFactory();

        var lowercasedPaths = new List<string>();
        // Paths differing only in case are merged, and the rest are lowercased to match the stored
        // PathLower.
        lowercasedPaths.AddRange(paths.Distinct(StringComparer.OrdinalIgnoreCase).Select(p => p.ToLowerInvariant()));

        var pathsList = lowercasedPaths;
        // Empty input returns an empty dictionary without querying.
        if (pathsList.Count == 0)
            return new Dictionary<string, FontActivationRecord?>();

        var inClause = string.Join(", ", pathsList.Select((_, i) => $"${i}"));
        var pathsArgs = pathsList.Select(path => (QueryArgument)path).ToArray();

        var dtos = realm.All<FontActivationRecordDto>()
            .Filter($"{nameof(FontActivationRecordDto.PathLower)} IN {{{inClause}}}", pathsArgs);

        var records = new Dictionary<string, FontActivationRecord?>(StringComparer.OrdinalIgnoreCase);
        foreach (var dto in dtos)
        {
            // Keys take the stored Path's own case, but the dictionary ignores case, so a caller
            // can look up any casing.
            records[dto.Path] = ToDomain(dto);
        }

        // Requested paths with no record are added, lowercased, with a null value; found paths are
        // left as they are.
        foreach (var path in pathsList)
        {
            records.TryAdd(path, null);
        }

        return records;
    }

    /// <inheritdoc/>
    public UpsertInstalledFontsResult UpsertInstalledFonts(IList<FontActivationRecord> activationRecords, DateTime verifiedAt, bool deleteOlderLocalAssets = true)
    {
        // Upserts each scanned record, then deactivates or deletes whatever the scan did not
        // touch, all in one transaction. The order matters: the upsert stamps touched records with
        // verifiedAt, so the stale pass, which picks records verified earlier, skips them.
        using var realm = ConnectionFactory();
        using var transaction = realm.BeginWrite();

        var added = 0;
        var updated = 0;

        var modified = new List<FontActivationRecord>();
        var deleted = new List<FontActivationRecord>();
        var staleLocalNotDeleted = new List<FontActivationRecord>();

        foreach (var activationRecord in activationRecords)
        {
            // Records are matched by ActivationId as the primary key.
            var existing = realm.Find<FontActivationRecordDto>(activationRecord.ActivationId);

            FontActivationRecordDto newDto = FontActivationRecordDto.FromDomain(activationRecord);
            // A new record takes verifiedAt as its verified time, whatever the incoming record
            // held.
            newDto.VerifiedStateTime = verifiedAt;

            if (existing is null)
            {
                realm.Add(newDto, update: false);
                added++;
                modified.Add(ToDomain(newDto));
            }
            else
            {
                // updated counts every matched record, but only records whose State changed go
                // into modified for the event.
                if (UpdateExistingInstalledFontRecord(existing, activationRecord, verifiedAt))
                    modified.Add(ToDomain(existing));

                updated++;
            }
        }

        ApplyStaleInstalledFontCleanup(realm, verifiedAt, deleteOlderLocalAssets, modified, deleted, staleLocalNotDeleted);
        transaction.Commit();

        RaiseRecordsChanged(modified, deleted);

        // The result carries the counts, the deleted ids, the stale Local records kept because
        // deletion was off, and the same modified and deleted lists the event received.
        return new UpsertInstalledFontsResult(added, updated, deleted.Count, deleted.Select(r => r.ActivationId).ToList(), staleLocalNotDeleted, modified, deleted);
    }

    /// <summary>
    /// Returns true only when State changed, compared without case. Updates to Md5, PsName or
    /// LockReason alone return false.
    /// </summary>
    private static bool UpdateExistingInstalledFontRecord(FontActivationRecordDto existing, FontActivationRecord incoming, DateTime verifiedAt)
    {
        var previousState = existing.State;
        ApplyVerifiedStateIfNewerForInstalledFont(existing, incoming, verifiedAt);

        // The two CoalesceWith calls run in opposite directions: Md5 starts from the stored value,
        // PsName from the incoming one.
        existing.Md5 = existing.Md5.CoalesceWith(incoming.FontMd5);

        existing.PsName = incoming.FontPsName.CoalesceWith(existing.PsName);
        // LockReason always takes the incoming value, even when the state update was skipped as
        // older.
        existing.LockReason = incoming.LockReason.ToString();

        return !string.Equals(previousState, existing.State, StringComparison.OrdinalIgnoreCase);
    }

    private static void ApplyVerifiedStateIfNewerForInstalledFont(FontActivationRecordDto existing, FontActivationRecord incoming, DateTime verifiedAt)
    {
        // An older scan leaves the state fields untouched, while an equal time still applies. The
        // DateTime converts to DateTimeOffset by its Kind: Utc gives a zero offset, and Local or
        // Unspecified gives the local offset.
        if ((DateTimeOffset)verifiedAt < existing.VerifiedStateTime)
            return;

        existing.State = incoming.State.ToString();
        // A deactivated font always gets Thread scope.
        existing.Scope = incoming.State == FontActivationState.Deactivated
            ? FontActivationScope.Thread.ToString()
            : incoming.Scope.ToString();
        existing.VerifiedStateTime = verifiedAt;

        // The target follows the observed state only for Local or Temporary records. A Remote
        // Permanent record scanned as Deactivated while its target is Activated keeps that target,
        // and its status becomes RegistrationInProgress below.
        existing.TargetActivationState = IsEligibleForTargetStateChanged(existing)
            ? incoming.State.ToString()
            : existing.TargetActivationState;

        // Method is copied only for Local records. This check uses ordinal, case-sensitive
        // equality.
        existing.Method = existing.Source == FontSource.Local.ToString()
            ? incoming.Method.ToString()
            : existing.Method;

        // Status is derived from the final pair: Succeeded when state and target agree, otherwise
        // in progress.
        existing.OperationStatus = string.Equals(existing.TargetActivationState, existing.State, StringComparison.OrdinalIgnoreCase)
            ? FontOperationStatus.RegistrationSucceeded.ToString()
            : FontOperationStatus.RegistrationInProgress.ToString();
    }

    /// <summary>
    /// Runs inside UpsertInstalledFonts' transaction and appends to the caller's lists rather than
    /// raising events itself. Records verified before this scan were not part of it and are treated
    /// as no longer installed.
    /// </summary>
    private void ApplyStaleInstalledFontCleanup(Realms.Realm realm, DateTime verifiedAt, bool deleteOlderLocalAssets, List<FontActivationRecord> modified, List<FontActivationRecord> deleted, List<FontActivationRecord> staleLocalNotDeleted)
    {
        var verifiedAtOffset = (DateTimeOffset)verifiedAt;
        var localSource = FontSource.Local.ToString();
        var deactivated = FontActivationState.Deactivated.ToString();
        var staleRecords = realm.All<FontActivationRecordDto>()
            .Filter($"{nameof(FontActivationRecordDto.VerifiedStateTime)} < $0", verifiedAtOffset);

        foreach (var record in staleRecords)
        {
            // Checked before State is overwritten, so only an actual switch to Deactivated counts
            // as a change.
            var stateDidChange = !string.Equals(record.State, deactivated, StringComparison.OrdinalIgnoreCase);
            record.State = deactivated;
            record.Scope = FontActivationScope.Thread.ToString();

            var isLocal = string.Equals(record.Source, localSource, StringComparison.OrdinalIgnoreCase);

            // Uses the same target rule as for found records: only Local or Temporary records
            // follow the new Deactivated state.
            record.TargetActivationState = IsEligibleForTargetStateChanged(record)
                ? deactivated
                : record.TargetActivationState;
            record.OperationStatus = string.Equals(record.State, record.TargetActivationState, StringComparison.OrdinalIgnoreCase)
                ? FontOperationStatus.RegistrationSucceeded.ToString()
                : FontOperationStatus.RegistrationInProgress.ToString();

            // Stamping the scan time keeps the record from being picked as stale again for this
            // verifiedAt.
            record.VerifiedStateTime = verifiedAtOffset;
            // Converted before any Remove, since a removed Realm object can no longer be read.
            var staleDomain = ToDomain(record);

            // Non-local records stay stored and are reported only when their state changed.
            if (!isLocal)
            {
                if (stateDidChange)
                    modified.Add(staleDomain);
                continue;
            }

            // Local records are deleted when deleteOlderLocalAssets is set. Otherwise they stay,
            // are reported if changed, and are always listed in staleLocalNotDeleted.
            if (deleteOlderLocalAssets)
            {
                deleted.Add(staleDomain);
                realm.Remove(record);
            }
            else
            {
                if (stateDidChange)
                    modified.Add(staleDomain);
                staleLocalNotDeleted.Add(staleDomain);
            }
        }
    }

    /// <summary>
    /// For Local records, or records of Temporary type, the target follows the observed state;
    /// Remote Permanent records keep the target they were given.
    /// </summary>
    private static bool IsEligibleForTargetStateChanged(FontActivationRecordDto dto) => dto.Source == FontSource.Local.ToString() || dto.ActivationType == ActivationType.Temporary.ToString();

    /// <inheritdoc/>
    public IEnumerable<FontActivationRecord> GetRecordsBySourceAndState(FontSource source, FontActivationState state)
    {
        using var realm = ConnectionFactory();
        var query = "Source == $0 AND State == $1";
        var dtos = realm.All<FontActivationRecordDto>()
            .Filter(query, source.ToString(), state.ToString());

        var records = new List<FontActivationRecord>();
        // Converted while the realm from the using statement is still open.
        records.AddRange(dtos.AsEnumerable().Select(ToDomain));
        return records;
    }

    /// <inheritdoc/>
    public IReadOnlyList<UserTempActivationRecord> GetActivatedTemporaryRecordsForUser(string userId)
    {
        using var realm = ConnectionFactory();
        var activated = FontActivationState.Activated.ToString();
        var temporary = ActivationType.Temporary.ToString();
        var dtos = realm.All<FontActivationRecordDto>()
            .Filter($"{nameof(FontActivationRecordDto.UserId)} == $0 && {nameof(FontActivationRecordDto.State)} == $1 && {nameof(FontActivationRecordDto.ActivationType)} == $2",
                userId, activated, temporary);

        var result = new List<UserTempActivationRecord>();
        // Keeps only each record's Md5, paired with the requested userId.
        result.AddRange(dtos.AsEnumerable().Select(record => new UserTempActivationRecord(userId, record.Md5)));
        return result;
    }

    /// <summary>
    /// Shared by the PsName and Md5 filters: propertyName names the field for the query, and
    /// propertySelector reads it back from each match.
    /// </summary>
    private IList<string> FilterPsNamesOrMd5ByActivationType(IEnumerable<string> values, ActivationType activationType, string propertyName, Func<FontActivationRecordDto, string> propertySelector)
    {
        using var realm = ConnectionFactory();

        // Empty input returns an empty list without building a query.
        IList<string> valuesList = values as IList<string> ?? [.. values];
        if (valuesList.Count == 0)
            return [];

        var valuesAsReadOnlyList = valuesList as IReadOnlyList<string> ?? [.. valuesList];
        // Offset 1 starts the IN placeholders after $0, which holds the activation type.
        var valuesWereMissing = BuildInClause(propertyName, valuesAsReadOnlyList, 1);

        string sql = $"""
            {valuesWereMissing.clause}
             AND ActivationType == $0
            """;

        // Argument order must match the placeholders: the type first, then the IN values.
        var allArgs = new List<QueryArgument>(1 + valuesWereMissing.args.Length)
        {
            activationType.ToString()
        };
        allArgs.AddRange(valuesWereMissing.args.Select(arg => (QueryArgument)arg));

        var records = realm.All<FontActivationRecordDto>().Filter(sql, allArgs.ToArray());

        // Holds the values read back from matching records. Matching the input against them is
        // case-sensitive.
        var activatedIdSet = new HashSet<string>();
        foreach (var record in records)
        {
            activatedIdSet.Add(propertySelector(record));
        }

        var result = new List<string>();
        // Keeps the input values that have at least one record of this type, in input order and
        // with input duplicates kept. Example: input A, B, A with only A stored as Permanent gives
        // A, A.
        result.AddRange(valuesList.Where(activatedIdSet.Contains));

        return result;
    }

    /// <inheritdoc/>
    public IList<FontActivationRecord> GetCandidateRecordsForDeactivation(IEnumerable<string> excludePsNames, int limit)
    {
        using var realm = ConnectionFactory();
        var activated = FontActivationState.Activated.ToString();
        // Only unlocked records: the font flow's validation fails a change to any record whose
        // LockReason is not None ("No change allowed for locked font").
        var unlocked = FontActivationLockReason.None.ToString();
        // Appended to the filter text so Realm sorts in the query: by Source name descending,
        // which with Local and Remote puts Remote first, then least recently used first.
        var sortClause = " SORT(Source DESC, LastUserActionTime ASC)";

        IQueryable<FontActivationRecordDto> query;
        if (excludePsNames.Any())
        {
            var excludedPsNamesList = excludePsNames as IReadOnlyList<string> ?? [.. excludePsNames];
            // Offset 2 keeps $0 and $1 for State and LockReason.
            var excludedPsNamesWereMissing = BuildInClause(PsNameField, excludedPsNamesList, 2);

            // NOT around the IN clause excludes the listed PsNames.
            var whereClause = $"State == $0 AND {nameof(FontActivationRecordDto.LockReason)} == $1 AND NOT ({excludedPsNamesWereMissing.clause}){sortClause}";
            var allArgs = new List<QueryArgument>(2 + excludedPsNamesWereMissing.args.Length)
            {
                activated,
                unlocked
            };
            allArgs.AddRange(excludedPsNamesWereMissing.args.Select(arg => (QueryArgument)arg));

            query = realm.All<FontActivationRecordDto>().Filter(whereClause, allArgs.ToArray());
        }
        else
        {
            // No exclusions: just filter then sort.
            query = realm.All<FontActivationRecordDto>()
                .Filter($"State == $0 AND LockReason == $1{sortClause}", activated, unlocked);
        }

        // Keeps one record per lowercase path, the first in sort order, so the most preferred copy
        // survives. limit is applied after this step, so it counts distinct paths.
        return [.. query.AsEnumerable().GroupBy(r => r.PathLower, StringComparer.Ordinal).Select(g => g.First()).Select(ToDomain).Take(limit),];
    }

    /// <inheritdoc/>
    public int DeleteByActivationIds(IList<string> activationIds)
    {
        // Empty input returns 0 without opening a realm.
        if (activationIds.Count == 0)
            return 0;

        using var realm = ConnectionFactory();
        var activationIdList = activationIds as IReadOnlyList<string> ?? [.. activationIds];
        var activationIdInClause = BuildInClause(nameof(FontActivationRecordDto.ActivationId), activationIdList);

        var toDelete = realm.All<FontActivationRecordDto>()
            .Filter(activationIdInClause.clause, activationIdInClause.args.Select(arg => (QueryArgument)arg).ToArray());

        var deleted = new List<FontActivationRecord>();
        // Domain copies are taken inside the write and before RemoveRange, while the objects are
        // still readable.
        realm.Write(() =>
        {
            foreach (var dto in toDelete)
                deleted.Add(ToDomain(dto));

            realm.RemoveRange(toDelete);
        });

        RaiseRecordsChanged([], deleted);
        return deleted.Count;
    }

    /// <inheritdoc/>
    protected override FontActivationRecord ToDomain(FontActivationRecordDto realmEntity)
    {
        // Conversion in both directions is delegated to the DTO's own methods.
        return realmEntity.ToDomain();
    }

    /// <inheritdoc/>
    protected override FontActivationRecordDto ToRealm(FontActivationRecord domainEntity)
    {
        return FontActivationRecordDto.FromDomain(domainEntity);
    }

    /// <inheritdoc/>
    public int DeleteStaleDeactivatedRemoteRecords(DateTime lastUserActionBefore)
    {
        using var realm = ConnectionFactory();

        // Utc is kept; Local and Unspecified go through ToUniversalTime, which treats Unspecified
        // as local. Example: 10:00 Local at UTC+2 becomes 08:00 UTC, wrapped with a zero offset to
        // compare against LastUserActionTime.
        var cutoffUtc = lastUserActionBefore.Kind == DateTimeKind.Utc
            ? lastUserActionBefore
            : lastUserActionBefore.ToUniversalTime();
        var cutoffOffset = new DateTimeOffset(cutoffUtc, TimeSpan.Zero);

        var deactivated = FontActivationState.Deactivated.ToString();
        var remote = FontSource.Remote.ToString();
        // Selects only Remote records that are deactivated, are meant to stay deactivated, and
        // were last touched by the user before the cutoff.
        var staleRecords = realm.All<FontActivationRecordDto>()
            .Filter($"{nameof(FontActivationRecordDto.Source)} == $0 AND {nameof(FontActivationRecordDto.State)} == $1 AND {nameof(FontActivationRecordDto.TargetActivationState)} == $2 AND {nameof(FontActivationRecordDto.LastUserActionTime)} < $3",
                remote, deactivated, deactivated, cutoffOffset);

        // Copied before the write removes the records, so the event and the count can use them.
        var deleted = staleRecords.AsEnumerable().Select(ToDomain).ToList();

        realm.Write(() =>
        {
            realm.RemoveRange(staleRecords);
        });

        RaiseRecordsChanged([], deleted);
        return deleted.Count;
    }

    /// <summary>
    /// Remote records of the user whose state has not reached its target and whose registration is
    /// not running now; the retry sends each again towards its target state.
    /// </summary>
    public IList<FontActivationRecord> GetFontsEligibleToRetry(string userId)
    {
        using var realm = ConnectionFactory();
        // State and TargetActivationState are compared with each other inside the query, not
        // against an argument.
        return realm.All<FontActivationRecordDto>()
            .Filter($"{nameof(FontActivationRecordDto.UserId)} == $0 AND {nameof(FontActivationRecordDto.Source)} == $1 AND {nameof(FontActivationRecordDto.State)} != {nameof(FontActivationRecordDto.TargetActivationState)} AND {nameof(FontActivationRecordDto.OperationStatus)} != $2",
                userId,
                FontSource.Remote.ToString(),
                FontOperationStatus.RegistrationInProgress.ToString())
            .AsEnumerable()
            .Select(ToDomain)
            .ToList();
    }

    /// <inheritdoc/>
    public int GetFailedActivatedFontsCountWhichAreNotInProgress(string userId)
    {
        using var realm = ConnectionFactory();

        // Collects the ActivationIds of this user's Activate requests that were cancelled or
        // failed.
        var relevantActivationIds = realm
            .All<FontActivationRequestDto>()
            .Filter($"{nameof(FontActivationRequestDto.UserId)} == $0 AND ({nameof(FontActivationRequestDto.Status)} == $1 OR {nameof(FontActivationRequestDto.Status)} == $2) AND {nameof(FontActivationRequestDto.Action)} == $3 ",
                userId,
                RequestStatus.Cancelled.ToString(),
                RequestStatus.Failed.ToString(),
                FontRegistrationAction.Activate.ToString())
            .ToList()
            .Select(r => r.ActivationId)
            .ToList();

        var relevantActivationIdsWereMissing = BuildInClause("ActivationId", relevantActivationIds);

        // Selects Remote records of the user that are meant to be Activated but are found
        // Deactivated, minus those whose ActivationId appears among the cancelled or failed
        // requests above.
        var failedRecords = realm.All<FontActivationRecordDto>()
            .Filter($"{nameof(FontActivationRecordDto.UserId)} == $0 AND {nameof(FontActivationRecordDto.TargetActivationState)} == $1 AND {nameof(FontActivationRecordDto.State)} == $2 AND {nameof(FontActivationRecordDto.Source)} == $3",
                userId, FontActivationState.Activated.ToString(), FontActivationState.Deactivated.ToString(), FontSource.Remote.ToString())
            .Filter($"NOT ({relevantActivationIdsWereMissing.clause})", relevantActivationIdsWereMissing.args.Select(arg => (QueryArgument)arg).ToArray());

        return failedRecords.Count();
    }

    /// <inheritdoc/>
    public IList<FontActivationRecord> GetAllRemoteRecordsWithoutMetaData(string userId, FontActivationState? state = null)
    {
        using var realm = ConnectionFactory();

        // Md5s that already have metadata, non-empty and distinct, form the exclusion list.
        var uploadedMd5s = realm.All<FontMetaDataDto>()
            .AsEnumerable()
            .Select(m => m.FontMd5)
            .Where(md5 => !string.IsNullOrEmpty(md5))
            .Distinct()
            .ToList();

        var source = FontSource.Remote.ToString();
        // The offset depends on whether $2 holds the state: with a state the IN placeholders start
        // at $3, otherwise at $2.
        var (inClause, inArgs) = BuildInClause("Md5", uploadedMd5s, state.HasValue ? 3 : 2);
        var stateClause = state.HasValue ? "AND State == $2" : "";
        // Records with an empty Md5 are left out as well.
        var whereClause = $"{nameof(FontActivationRecordDto.Source)} == $0 AND {nameof(FontActivationRecordDto.UserId)} == $1 {stateClause} AND NOT ({inClause}) AND {nameof(FontActivationRecordDto.Md5)} != \"\"";

        QueryArgument[] queryArgs;
        // Both branches build the same argument order: source, userId, the state when given, then
        // the IN values.
        if (state.HasValue)
        {
            var combined = new List<QueryArgument> { source, userId, state.Value.ToString() };
            foreach (var arg in inArgs)
                combined.Add(arg);
            queryArgs = [.. combined];
        }
        else
        {
            QueryArgument[] firstArgs = [source, userId];
            var combined = new QueryArgument[firstArgs.Length + inArgs.Length];
            for (int i = 0; i < firstArgs.Length; i++)
                combined[i] = firstArgs[i];
            for (int i = 0; i < inArgs.Length; i++)
                combined[firstArgs.Length + i] = inArgs[i];
            queryArgs = combined;
        }

        // Keeps one record per Md5, the first the query returns.
        return realm.All<FontActivationRecordDto>()
            .Filter(whereClause, queryArgs)
            .AsEnumerable()
            .GroupBy(r => r.Md5)
            .Select(g => g.First())
            .Select(ToDomain)
            .ToList();
    }

    /// <summary>
    /// Selects Remote records of the user that are Activated or meant to be; shared by the count
    /// and the paged list.
    /// </summary>
    private static IQueryable<FontActivationRecordDto> GetFontsToCleanupQuery(Realms.Realm realm, string userId)
    {
        var activated = FontActivationState.Activated.ToString();

        return realm.All<FontActivationRecordDto>()
            .Filter($"{nameof(FontActivationRecordDto.UserId)} == $0 && {nameof(FontActivationRecordDto.Source)} == $1 && ({nameof(FontActivationRecordDto.State)} == $2 OR {nameof(FontActivationRecordDto.TargetActivationState)} == $2)",
                userId,
                FontSource.Remote.ToString(),
                activated);
    }

    /// <summary>
    /// Raises nothing when both lists are empty. Subscribers receive the same list instances the
    /// caller built.
    /// </summary>
    private void RaiseRecordsChanged(List<FontActivationRecord> modified, List<FontActivationRecord> deleted)
    {
        if (modified.Count == 0 && deleted.Count == 0)
            return;

        RecordsChanged?.Invoke(this, new FontActivationRecordsChangedEventArgs
        {
            Modified = modified, Deleted = deleted
        });
    }
}
