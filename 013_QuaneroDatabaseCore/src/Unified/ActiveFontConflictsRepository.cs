using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Core.Realm;

namespace Quanero.Database.Core.Unified;

/// <summary>
/// Conflicts that affect active fonts, one record per PostScript name. Writes raise
/// ConflictsChanged after they commit.
/// </summary>
public class ActiveFontConflictsRepository(IUnifiedDbSetup unifiedDbSetup)
    : RealmBaseEntityRepository<ActiveFontConflicts, ActiveFontConflictsDto>(unifiedDbSetup.CreateConnection), IActiveFontConflictsRepository
{
    public event EventHandler? ConflictsChanged;

    public ActiveFontConflicts GetByPsName(string psName) => GetById(psName);

    /// <summary>
    /// Pages are 1-based and ordered by detection time, oldest first; the total counts every
    /// stored conflict.
    /// </summary>
    public (IReadOnlyList<ActiveFontConflicts> ConflictingList, int TotalNumberOfItems) GetPagedActiveConflicts(PaginationInput paginationInput)
    {
        using var realm = ConnectionFactory();
        var all = realm.All<ActiveFontConflictsDto>().Filter("TRUEPREDICATE SORT(DetectedAtUtc ASC)").ToList();
        var skip = Math.Max(paginationInput.Page - 1, 0) * paginationInput.PageSize;
        var page = all.Skip(skip).Take(paginationInput.PageSize).Select(ToDomain).ToList();
        return (page, all.Count);
    }

    /// <summary>
    /// Stores the given conflicts, replacing records with the same PostScript name.
    /// </summary>
    public void UpdateActiveFontConflictsRecords(IEnumerable<ActiveFontConflicts> conflicts)
    {
        BulkUpdate(conflicts);
        ConflictsChanged?.Invoke(this, EventArgs.Empty);
    }

    public override void Add(ActiveFontConflicts entity)
    {
        base.Add(entity);
        ConflictsChanged?.Invoke(this, EventArgs.Empty);
    }

    public override void Update(ActiveFontConflicts entity)
    {
        base.Update(entity);
        ConflictsChanged?.Invoke(this, EventArgs.Empty);
    }

    public override void Delete(ActiveFontConflicts entity)
    {
        base.Delete(entity);
        ConflictsChanged?.Invoke(this, EventArgs.Empty);
    }

    protected override ActiveFontConflicts ToDomain(ActiveFontConflictsDto realmEntity) => realmEntity.ToDomain();

    protected override ActiveFontConflictsDto ToRealm(ActiveFontConflicts domainEntity) => ActiveFontConflictsDto.FromDomain(domainEntity);
}
