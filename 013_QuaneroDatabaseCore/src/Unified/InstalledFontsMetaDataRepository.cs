/*
 * Stores and queries installed-font metadata in Realm, keyed by font MD5, activation id,
 * PostScript name or family name. Each method opens its own connection, builds a Realm query
 * filter from a list of values through BuildInClause, and converts the matching DTOs into domain
 * objects before the connection is disposed. The dictionary lookups return every requested key,
 * mapping it to null or an empty list when there is no match. It also provides paging ordered by
 * LastUpdated, a single-transaction bulk upsert with delete, and counts per source.
 */
namespace Quanero.Database.Core.Unified;

using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Core.Realm;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Repository class for managing installed fonts metadata in the Realm database.
/// </summary>
public class InstalledFontsMetaDataRepository : RealmBaseEntityRepository<InstalledFontsMetaData, InstalledFontsMetaDataDto>, IInstalledFontsMetaDataRepository
{

    public InstalledFontsMetaDataRepository(IUnifiedDbSetup unifiedDbSetup) : base(unifiedDbSetup.CreateConnection) { }

    protected override InstalledFontsMetaData ToDomain(InstalledFontsMetaDataDto realmEntity) =>
        realmEntity.ToDomain();

    protected override InstalledFontsMetaDataDto ToRealm(InstalledFontsMetaData domainEntity) =>
        InstalledFontsMetaDataDto.FromDomain(domainEntity);

    public Dictionary<string, InstalledFontsMetaData?> GetByFontMd5s(IEnumerable<string> fontMd5s)
    {
        using var realm = ConnectionFactory();
        var result = new Dictionary<string, InstalledFontsMetaData?>();

        // The input is materialized once, unless it is already a list, so BuildInClause gets an
        // indexable list.
        var fontMd5List = fontMd5s as IReadOnlyList<string> ?? fontMd5s.ToList();
        var (clause, args) = BuildInClause("FontMd5", fontMd5List);

        var dtos = realm.All<InstalledFontsMetaDataDto>()
            .Filter(clause, [.. args]);

        foreach (var dto in dtos)
        {
            // When several rows share an MD5, TryAdd keeps the first one the query returns and
            // ignores the rest.
            result.TryAdd(dto.FontMd5, ToDomain(dto));
        }

        foreach (var md5 in fontMd5s)
        {
            // Requested MD5s with no stored row are added with a null value, so every requested
            // key appears in the result.
            result.TryAdd(md5, null);
        }

        return result;
    }

    /// <summary>
    /// Unlike GetByFontMd5s, this keeps every matching row, duplicates included, and returns an
    /// empty list at once for empty input without running a query.
    /// </summary>
    public IList<InstalledFontsMetaData> GetAllByFontMd5s(IEnumerable<string> fontMd5s)
    {
        using var realm = ConnectionFactory();
        var result = new List<InstalledFontsMetaData>();

        var fontMd5List = fontMd5s as IReadOnlyList<string> ?? fontMd5s.ToList();
        if (fontMd5List.Count == 0)
        {
            return result;
        }

        var (clause, args) = BuildInClause("FontMd5", fontMd5List);

        var dtos = realm.All<InstalledFontsMetaDataDto>()
            .Filter(clause, [.. args]);

        foreach (var dto in dtos)
        {
            result.Add(ToDomain(dto));
        }

        return result;
    }

    public Dictionary<string, InstalledFontsMetaData?> GetByActivationIds(IEnumerable<string> activationIds)
    {
        using var realm = ConnectionFactory();
        var result = new Dictionary<string, InstalledFontsMetaData?>();

        var idList = activationIds as IReadOnlyList<string> ?? activationIds.ToList();
        var (clause, args) = BuildInClause("ActivationId", idList);

        var dtos = realm.All<InstalledFontsMetaDataDto>()
            .Filter(clause, [.. args]);

        foreach (var dto in dtos)
        {
            // This uses the same first-match-wins rule as GetByFontMd5s, keyed by activation id,
            // and fills unmatched ids with null below.
            result.TryAdd(dto.ActivationId, ToDomain(dto));
        }

        foreach (var id in activationIds)
        {
            result.TryAdd(id, null);
        }

        return result;
    }

    public Dictionary<string, List<InstalledFontsMetaData>> GetByPsNames(IEnumerable<string> psNames)
    {
        // Names are de-duplicated with ordinal comparison, and the dictionary uses the same
        // comparer, so only exact, case-sensitive names match.
        var uniquePsNames = psNames.Distinct(StringComparer.Ordinal).ToList();
        var result = new Dictionary<string, List<InstalledFontsMetaData>>(StringComparer.Ordinal);

        foreach (var psName in uniquePsNames)
        {
            // An empty list is seeded for each name, so names with no rows still appear in the
            // result.
            result[psName] = [];
        }

        if (uniquePsNames.Count == 0)
        {
            return result;
        }

        using var realm = ConnectionFactory();
        var (clause, args) = BuildInClause("PsName", uniquePsNames);

        var dtos = realm.All<InstalledFontsMetaDataDto>()
            .Filter(clause, [.. args]);

        foreach (var dto in dtos)
        {
            var domain = ToDomain(dto);
            // A row is added only when its PsName is an exact ordinal match for a requested key.
            if (result.TryGetValue(domain.PsName, out var list))
            {
                list.Add(domain);
            }
        }

        return result;
    }

    public Dictionary<string, List<InstalledFontsMetaData>> GetByFamilyNames(IEnumerable<string> familyNames)
    {
        var uniqueFamilyNames = familyNames.Distinct(StringComparer.Ordinal).ToList();
        var result = new Dictionary<string, List<InstalledFontsMetaData>>(StringComparer.Ordinal);

        foreach (var familyName in uniqueFamilyNames)
        {
            result[familyName] = [];
        }

        if (uniqueFamilyNames.Count == 0)
        {
            return result;
        }

        using var realm = ConnectionFactory();
        var (clause, args) = BuildInClause("FamilyName", uniqueFamilyNames);

        var dtos = realm.All<InstalledFontsMetaDataDto>()
            .Filter(clause, [.. args]);

        foreach (var dto in dtos)
        {
            var domain = ToDomain(dto);
            // This uses the same grouping rule as GetByPsNames, applied to FamilyName.
            if (result.TryGetValue(domain.FamilyName, out var list))
            {
                list.Add(domain);
            }
        }

        return result;
    }


    /// <summary>
    /// totalRecords counts every row that passes the source filter, not just the rows on the
    /// returned page.
    /// </summary>
    public (IList<InstalledFontsMetaData> items, int totalRecords) GetPaginatedData(PaginationInput pagination, FontSource? source)
    {
        using var realm = ConnectionFactory();

        IQueryable<InstalledFontsMetaDataDto> query = realm.All<InstalledFontsMetaDataDto>();

        // Apply source filter if provided. Compare with the string representation of the enum.
        if (source.HasValue)
        {
            var sourceString = source.Value.ToString();
            query = query.Filter("Source == $0", (QueryArgument)sourceString);
        }

        // Ascending LastUpdated order gives the pages a stable sequence between calls.
        query = query.OrderBy(x => x.LastUpdated);

        var totalCount = query.Count();

        // Page is 1-based. For example, Page 3 with PageSize 20 gives skip 40, and rows 41 to 60
        // are returned.
        var skip = (pagination.Page - 1) * pagination.PageSize;
        var skippedCount = 0;
        var result = new List<InstalledFontsMetaData>();

        // The query results are walked in order, skipping rows until the offset is reached and
        // then collecting up to PageSize domain objects.
        foreach (var dto in query)
        {
            if (skippedCount < skip)
            {
                skippedCount++;
                continue;
            }

            // The loop stops as soon as the page is full, so later rows are never converted.
            if (result.Count >= pagination.PageSize)
            {
                break;
            }

            result.Add(ToDomain(dto));
        }

        return (result, totalCount);
    }

    /// <summary>
    /// Upserts installed font metadata dto and deletes by activation ids.
    /// </summary>
    /// <param name="entities">List of InstalledFontsMetaData to add or update.</param>
    /// <param name="deletedActivationIds">List of activation ids to delete.</param>
    /// <returns>A tuple containing the counts of upserted and deleted items.</returns>
    public (int upsertedCount, int deletedCount) BulkUpsertAndDeleteByActivationIds(IList<InstalledFontsMetaData> entities, IList<string> deletedActivationIds)
    {
        using var realm = ConnectionFactory();
        var deletedCount = 0;

        // Upserts and deletes run in one write transaction, so they commit together.
        realm.Write(() =>
        {
            // Bulk add/update entities (upsert)
            foreach (var dto in entities)
            {
                // With update: true, an object whose primary key already exists is overwritten
                // instead of causing a failure.
                realm.Add(ToRealm(dto), update: true);
            }

            if (deletedActivationIds.Count > 0)
            {
                var idList = deletedActivationIds as IReadOnlyList<string> ?? deletedActivationIds.ToArray();
                var (clause, args) = BuildInClause("ActivationId", idList);

                var toDelete = realm.All<InstalledFontsMetaDataDto>()
                    .Filter(clause, [.. args]);

                // The count is taken before RemoveRange, because the live query results no longer
                // contain the removed rows afterwards.
                deletedCount = toDelete.Count();
                realm.RemoveRange(toDelete);
            }
        });

        // upsertedCount is the number of entities passed in. It does not separate new rows from
        // rows that were replaced.
        return (entities.Count, deletedCount);
    }

    /// <summary>
    /// Gets the counts of installed fonts metadata dto by source.
    /// </summary>
    /// <returns>A tuple containing the total count, count of FileSystem source, and count of ActivatedFromVault source.</returns>
    public (int totalCount, int fileSystemCount, int vaultSourceCount) GetInstalledFontsSourceCounts()
    {
        using var realm = ConnectionFactory();

        var fileSystemSourceString = FontSource.FileSystem.ToString();
        var vaultSourceString = FontSource.ActivatedFromVault.ToString();

        var allQuery = realm.All<InstalledFontsMetaDataDto>();
        // totalCount covers every row whatever its Source, so it can exceed the sum of the two
        // source counts below.
        var totalCount = allQuery.Count();

        // Source is stored as the enum name, so the filter compares against ToString().
        var fileSystemCount = allQuery.Filter("Source == $0", (QueryArgument)fileSystemSourceString).Count();

        var vaultCount = allQuery.Filter("Source == $0", (QueryArgument)vaultSourceString).Count();

        return (totalCount, fileSystemCount, vaultCount);
    }
}
