using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Core.Realm;
using Realms;

namespace Quanero.Database.Core.Unified;
public class FontMetaDataRepository : RealmBaseEntityRepository<FontMetaData, FontMetaDataDto>, IFontMetaDataRepository
{
    /// <summary>
    /// Passes the setup's CreateConnection as a method group, so a new Realm is created each time
    /// ConnectionFactory is invoked.
    /// </summary>
    public FontMetaDataRepository(IUnifiedDbSetup unifiedDbSetup) :
        base(unifiedDbSetup.CreateConnection)
    {
    }

    protected override FontMetaData ToDomain(FontMetaDataDto realmEntity) => realmEntity.ToDomain();

    protected override FontMetaDataDto ToRealm(FontMetaData domainEntity) => FontMetaDataDto.FromDomain(domainEntity);

    public IDictionary<string, FontMetaData?> GetByFontIds(IEnumerable<string> fontIds)
    {
        using var realm = ConnectionFactory();

        var resultMap = new Dictionary<string, FontMetaData?>();

        // Reuses the input when it is already a list; otherwise copies it once so Count and
        // BuildInClause see the same items.
        var ids = fontIds as IReadOnlyList<string> ?? [.. fontIds];

        if (ids.Count > 0)
        {
            var (clause, args) = BuildInClause("FontId", ids);
            var found = realm.All<FontMetaDataDto>().Filter(clause, [.. args]);
            foreach (var dto in found)
            {
                // TryAdd keeps the first row returned for a font id, so a second stored row with
                // the same id never replaces it.
                resultMap.TryAdd(dto.FontId, ToDomain(dto));
            }
        }

        // Fill missing with null
        foreach (var id in fontIds)
        {
            // Gives every requested id a key; ids with no row map to null, e.g. ["a","b"] with
            // only "a" stored yields {a: metadata, b: null}.
            resultMap.TryAdd(id, null);
        }

        return resultMap;
    }

    public IDictionary<string, FontMetaData?> GetByMd5s(IEnumerable<string> md5s)
    {
        using var realm = ConnectionFactory();

        var resultMap = new Dictionary<string, FontMetaData?>();

        var md5List = md5s as IReadOnlyList<string> ?? [.. md5s];

        if (md5List.Count > 0)
        {
            var (clause, args) = BuildInClause("FontMd5", md5List);
            var found = realm.All<FontMetaDataDto>().Filter(clause, [.. args]);
            foreach (var dto in found)
            {
                // When several rows share an MD5, only the first one returned is kept;
                // GetAllByMd5s returns all of them.
                resultMap.TryAdd(dto.FontMd5, ToDomain(dto));
            }
        }

        // Fill missing with null
        foreach (var md5 in md5s)
        {
            resultMap.TryAdd(md5, null);
        }

        return resultMap;
    }

    /// <summary>
    /// Unlike GetByMd5s, returns a flat list with one entry per matching row and no null
    /// placeholders for missing MD5s.
    /// </summary>
    public IList<FontMetaData> GetAllByMd5s(IEnumerable<string> md5s)
    {
        using var realm = ConnectionFactory();
        var results = new List<FontMetaData>();

        var md5List = md5s as IReadOnlyList<string> ?? [.. md5s];
        if (md5List.Count == 0) return results;

        var (clause, args) = BuildInClause("FontMd5", md5List);
        var found = realm.All<FontMetaDataDto>().Filter(clause, [.. args]);
        foreach (var dto in found)
        {
            results.Add(ToDomain(dto));
        }

        return results;
    }

    public IList<FontMetaData> GetByPsNames(IEnumerable<string> psNames)
    {
        using var realm = ConnectionFactory();
        var results = new List<FontMetaData>();

        var psNameList = psNames as IReadOnlyList<string> ?? [.. psNames];
        if (psNameList.Count == 0) return results;

        var (clause, args) = BuildInClause("PsName", psNameList);
        var found = realm.All<FontMetaDataDto>().Filter(clause, [.. args]);
        foreach (var dto in found)
        {
            results.Add(ToDomain(dto));
        }

        return results;
    }

    public IList<FontMetaData> DeleteByMd5s(IEnumerable<string> md5s)
    {


        using var realm = ConnectionFactory();

        var md5List = md5s as IReadOnlyList<string> ?? [.. md5s];
        if (md5List.Count == 0) return [];

        var (clause, args) = BuildInClause("FontMd5", md5List);
        // ToList fixes the set of rows before any removal, so the loop below does not run over a
        // query whose results change as rows are removed.
        var toDelete = realm.All<FontMetaDataDto>().Filter(clause, [.. args]).ToList();

        var deletedEntities = new List<FontMetaData>();
        // Domain copies are made before the write, because a Realm object can no longer be read
        // once it has been removed.
        deletedEntities.AddRange(toDelete.Select(ToDomain));

        // Opens a write transaction only when at least one row matched.
        if (toDelete.Count > 0)
        {
            realm.Write(() =>
            {
                foreach (var dto in toDelete)
                {
                    realm.Remove(dto);
                }
            });
        }

        return deletedEntities;
    }

    public IList<FontMetaData> GetAll3pfFonts()
    {
        using var realm = ConnectionFactory();

        var results = new List<FontMetaData>();

        var dtos = realm.All<FontMetaDataDto>().Filter("Is3pf == true");
        foreach (var dto in dtos)
        {
            results.Add(ToDomain(dto));
        }

        return results;
    }
}
