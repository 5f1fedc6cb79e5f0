/*
 * Stores font conflict resolution attempts in Realm through the generic base repository,
 * converting between domain objects and Realm DTOs, and raises AttemptsChanged after the writes
 * made here. Add, Update, Delete and BulkUpdate run the base write first and then report the
 * affected entities as modified or deleted. UpdateOutcome edits a stored record in place and
 * reports it the same way. Every query opens its own connection from the factory and converts
 * results to domain objects before that connection is disposed. Outcomes are stored as enum names,
 * so filters compare against Pending.ToString().
 */
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Events;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Core.Realm;

namespace Quanero.Database.Core.Unified;

public class FontConflictResolutionAttemptRepository(IUnifiedDbSetup unifiedDbSetup) : RealmBaseEntityRepository<FontConflictResolutionAttempt, FontConflictResolutionAttemptDto>(unifiedDbSetup.CreateConnection), IFontConflictResolutionAttemptRepository
{
    #region Events

    /// <summary>
    /// Raised synchronously on the calling thread once a write has returned; handlers get domain
    /// objects, never Realm DTOs.
    /// </summary>
    public event EventHandler<FontConflictResolutionAttemptChangedEventArgs>? AttemptsChanged;

    #endregion

    #region Overrides of RealmBaseEntityRepository<FontConflictResolutionAttempt,FontConflictResolutionAttemptDto>

    public override void Add(FontConflictResolutionAttempt entity)
    {
        // The base write runs first, so if it throws no event is raised.
        base.Add(entity);
        var args = new FontConflictResolutionAttemptChangedEventArgs(modified: new[] { entity },
            deleted: Array.Empty<FontConflictResolutionAttempt>());
        AttemptsChanged?.Invoke(this, args);
    }

    public override void Update(FontConflictResolutionAttempt entity)
    {
        base.Update(entity);
        var args = new FontConflictResolutionAttemptChangedEventArgs(modified: new[] { entity },
            deleted: Array.Empty<FontConflictResolutionAttempt>());
        AttemptsChanged?.Invoke(this, args);
    }

    public override void Delete(FontConflictResolutionAttempt entity)
    {
        base.Delete(entity);
        var args = new FontConflictResolutionAttemptChangedEventArgs(modified: Array.Empty<FontConflictResolutionAttempt>(),
            deleted: new[] { entity });
        AttemptsChanged?.Invoke(this, args);
    }

    public override void BulkUpdate(IEnumerable<FontConflictResolutionAttempt> entities)
    {
        base.BulkUpdate(entities);
        var list = new List<FontConflictResolutionAttempt>();
        // Copies the entities into a list so handlers receive a materialized collection rather
        // than the caller's sequence.
        list.AddRange(entities);
        var args = new FontConflictResolutionAttemptChangedEventArgs(modified: list,
            deleted: Array.Empty<FontConflictResolutionAttempt>());
        AttemptsChanged?.Invoke(this, args);
    }

    #endregion
    
    #region Implementation of IFontConflictResolutionAttemptRepository

    public FontConflictResolutionAttempt? GetByAttemptId(string attemptId)
    {
        using var realm = ConnectionFactory();

        // Looks the record up by primary key; a missing id yields null, which the null-conditional
        // passes through as null.
        var dto = realm.Find<FontConflictResolutionAttemptDto>(attemptId);
        // Conversion happens while the realm is still open, since the returned object must outlive
        // the connection.
        return dto?.ToDomain();
    }
    
    public IList<FontConflictResolutionAttempt> GetByPsName(string psName)
    {
        using var realm = ConnectionFactory();
        var dto = realm.All<FontConflictResolutionAttemptDto>()
            .Filter("PsName == $0", psName);

        var results = new List<FontConflictResolutionAttempt>();
        foreach (var item in dto)
        {
            results.Add(item.ToDomain());
        }

        return results;
    }

    public IList<FontConflictResolutionAttempt> GetPendingAttempts()
    {
        using var realm = ConnectionFactory();
        // AggregateOutcome is persisted as the enum's name string, so the filter compares against
        // that text.
        var pendingOutcomeValue = ConflictResolutionAttemptAggregateOutcome.Pending.ToString();

        var dtos = realm.All<FontConflictResolutionAttemptDto>()
            .Filter("AggregateOutcome == $0", pendingOutcomeValue);

        var results = new List<FontConflictResolutionAttempt>();
        foreach (var item in dtos)
        {
            results.Add(item.ToDomain());
        }

        return results;
    }
    
    public (IReadOnlyList<FontConflictResolutionAttempt>, int) GetPagedConflictResolutionAttemptHistory(PaginationInput paginationInput)
    {
        using var realm = ConnectionFactory();

        var query = realm.All<FontConflictResolutionAttemptDto>();

        // The total counts every stored attempt, not just the requested page, so callers can
        // compute the page count.
        var totalCount = query.Count();

        // TRUEPREDICATE matches all records; SORT orders them oldest first by detection time.
        var sorted = query.Filter("TRUEPREDICATE SORT(DetectedAtUtc ASC)");

        // Page is 1-based: Page 3 with PageSize 20 skips 40 records and returns records 41 to 60.
        // A Page below 1 gives a skip of zero or less, so the first page comes back.
        int skipCount = (paginationInput.Page - 1) * paginationInput.PageSize;
        var results = new List<FontConflictResolutionAttempt>();
        int skipped = 0;

        foreach (var dto in sorted)
        {
            // With PageSize zero this stops at once and returns an empty list.
            if (results.Count >= paginationInput.PageSize)
                break;

            if (skipped < skipCount)
            {
                skipped++;
                continue;
            }

            results.Add(dto.ToDomain());
        }

        return (results, totalCount);
    }
    
    public int GetCount()
    {
        using var realm = ConnectionFactory();
        return realm.All<FontConflictResolutionAttemptDto>().Count();
    }
    
    public void UpdateOutcome(string attemptId, ConflictResolutionAttemptAggregateOutcome aggregateOutcome, DateTime? finalizedAtUtc)
    {
        using var realm = ConnectionFactory();
        var attempt = realm.Find<FontConflictResolutionAttemptDto>(attemptId);
        // An unknown id returns quietly without writing or raising the event.
        if (attempt == null)
        {
            return;
        }

        realm.Write(() =>
        {
            attempt.AggregateOutcome = aggregateOutcome.ToString();
            // The value is taken as UTC with a zero offset whatever its DateTimeKind.
            attempt.FinalizedAtUtc = finalizedAtUtc.HasValue
                ? new DateTimeOffset(finalizedAtUtc.Value, TimeSpan.Zero)
                : null;
        });

        // The event carries the record as it reads after the write, converted while the realm is
        // still open.
        var args = new FontConflictResolutionAttemptChangedEventArgs(modified: [attempt.ToDomain()],
            deleted: Array.Empty<FontConflictResolutionAttempt>());
        AttemptsChanged?.Invoke(this, args);
    }

    public IReadOnlyList<string> FilterPsNamesWithoutPendingAttempts(IEnumerable<string> psNames)
    {
        using var realm = ConnectionFactory();

        // Empty input returns an empty result without running a query.
        if (!psNames.Any())
            return Array.Empty<string>();

        var pendingOutcomeValue = ConflictResolutionAttemptAggregateOutcome.Pending.ToString();
        
        // Reuses the input if it is already a read-only list, otherwise copies it once.
        var psNamesList = psNames as IReadOnlyList<string> ?? [..psNames];
        var inClause = BuildInClause("PsName", psNamesList, 1);
        
        var pendingAttempts = realm.All<FontConflictResolutionAttemptDto>()
            .Filter($"AggregateOutcome == $0 AND {inClause.Item1}", [pendingOutcomeValue, ..inClause.Item2]);

        var psNamesWithPendingAttempts = pendingAttempts
            .AsEnumerable()
            .Select(attempt => attempt.PsName)
            .ToHashSet();

        // Input order and duplicates are kept: for ["A","B","A"] with a pending attempt only for
        // B, the result is ["A","A"].
        return psNames.Where(psName => !psNamesWithPendingAttempts.Contains(psName)).ToList();
    }

    #endregion

    #region Overrides of RealmBaseEntityRepository<FontConflictResolutionAttempt,FontConflictResolutionAttemptDto>

    /// <summary>
    /// Used by the base repository's generic operations to map stored records back to domain
    /// objects.
    /// </summary>
    protected override FontConflictResolutionAttempt ToDomain(FontConflictResolutionAttemptDto realmEntity) => realmEntity.ToDomain();
    
    protected override FontConflictResolutionAttemptDto ToRealm(FontConflictResolutionAttempt domainEntity) => FontConflictResolutionAttemptDto.FromDomain(domainEntity);
    
    #endregion
}
