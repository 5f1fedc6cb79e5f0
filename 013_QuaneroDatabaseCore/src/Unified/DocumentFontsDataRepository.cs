/*
 * Stores and queries per-document font records in a Realm database, keyed by app and document;
 * each record carries a PsName, an optional FontMd5 and StyleId, and FoundMissing and
 * EligibleForDeactivation flags. Each public method opens its own connection from
 * ConnectionFactory, runs a Realm query-language filter, and disposes the connection on return, so
 * results are copied into lists or sets first. Queries over lists of values use BuildInClause from
 * the base class, and the "other docs or apps" lookups exclude the caller's own scope.
 * SaveDocumentFontsData upserts by Id and merges flags and variation hints into stored rows, while
 * UpdateVariationHintsByPsNames applies hints to every record sharing a PsName.
 */
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Core.Realm;
using Realms;

namespace Quanero.Database.Core.Unified;

public class DocumentFontsDataRepository : RealmBaseEntityRepository<DocumentFontsData, DocumentFontsDataDto>, IDocumentFontsDataRepository
{
    public DocumentFontsDataRepository(IUnifiedDbSetup unifiedDbSetup)
        : base(unifiedDbSetup.CreateConnection)
    {
    }

    public IReadOnlyList<string> GetDistinctPsNames()
    {
        // The connection is disposed when the method returns, so the set is filled while it is
        // still open.
        using var realm = ConnectionFactory();
        // Rows with a null or empty PsName are dropped in the query, so the result holds no empty
        // names.
        var records = realm.All<DocumentFontsDataDto>()
            .Filter("PsName != NULL && PsName != \"\"");
        // Ordinal comparison keeps names that differ only in case as separate entries.
        var psNames = new HashSet<string>(StringComparer.Ordinal);

        foreach (var record in records)
        {
            psNames.Add(record.PsName);
        }

        return [.. psNames];
    }

    public void CleanUpDocumentFontsData(string appId, string? documentId = null)
    {
        // Without a documentId every record of the app is removed; with one, only that document's
        // records are.
        using var realm = ConnectionFactory();
        var query = realm.All<DocumentFontsDataDto>()
            .Filter("AppId == $0", appId);

        if (!string.IsNullOrEmpty(documentId))
        {
            query = query.Filter("DocId == $0", documentId);
        }

        realm.Write(() =>
        {
            realm.RemoveRange(query);
        });
    }

    public IList<string> GetPsNamesUsedInOtherDocsOrApps(IEnumerable<string> psNames, string appId, string docId)
    {
        using var realm = ConnectionFactory();
        // Reuses the input when it is already a list so it is enumerated only once.
        var psNamesCollection = psNames as IReadOnlyList<string> ?? psNames.ToList();
        // The argument array below puts the scope value at $0 and the IN values after it, which
        // matches the 1 passed here.
        var (inClause, inValues) = BuildInClause("PsName", psNamesCollection, 1);

        // An empty docId widens the exclusion to the whole app: for docId "" and appId "A" the
        // filter ends with AppId != $0 bound to "A", so only other apps count; otherwise other
        // documents count, whatever their app.
        var withinScopeField = string.IsNullOrEmpty(docId) ? "AppId" : "DocId";
        var withinScopeValue = string.IsNullOrEmpty(docId) ? appId : docId;
        var filterQuery = inClause + " AND " + withinScopeField + " != $0";

        var records = realm.All<DocumentFontsDataDto>()
            .Filter(
                filterQuery,
                [withinScopeValue, .. inValues]);

        var uniquePsNames = new HashSet<string>();
        foreach (var record in records)
        {
            uniquePsNames.Add(record.PsName);
        }

        return [.. uniquePsNames];
    }

    public IList<string> GetFontMd5SUsedInOtherDocsOrApps(IEnumerable<string> fontMd5s, string appId, string docId)
    {
        var fontMd5SCollection = fontMd5s as IReadOnlyList<string> ?? fontMd5s.ToList();
        // An empty list returns before a connection is opened or an IN clause is built.
        if (fontMd5SCollection.Count == 0)
        {
            return [];
        }

        using var realm = ConnectionFactory();
        var (inClause, inValues) = BuildInClause("FontMd5", fontMd5SCollection, 1);

        var withinScopeField = string.IsNullOrEmpty(docId) ? "AppId" : "DocId";
        var withinScopeValue = string.IsNullOrEmpty(docId) ? appId : docId;
        var filterQuery = inClause + " AND " + withinScopeField + " != $0";

        var records = realm.All<DocumentFontsDataDto>()
            .Filter(
                filterQuery,
                [withinScopeValue, .. inValues]);

        var uniqueMd5S = new HashSet<string>();
        // Rows with an empty FontMd5 are skipped here, so an empty string in the input never
        // appears in the result.
        foreach (var record in records.Where(@record => !string.IsNullOrEmpty(@record.FontMd5)))
        {
            uniqueMd5S.Add(record.FontMd5!);
        }

        return [.. uniqueMd5S];
    }

    /// <summary>
    /// Same scope rule as GetFontMd5SUsedInOtherDocsOrApps, but it returns the PsNames of the
    /// matching rows instead of their hashes.
    /// </summary>
    public IList<string> GetPsNamesForFontMd5SInOtherDocsOrApps(IEnumerable<string> fontMd5s, string appId, string docId)
    {
        var fontMd5SCollection = fontMd5s as IReadOnlyList<string> ?? fontMd5s.ToList();
        if (fontMd5SCollection.Count == 0)
        {
            return [];
        }

        using var realm = ConnectionFactory();
        var (inClause, inValues) = BuildInClause("FontMd5", fontMd5SCollection, 1);

        var withinScopeField = string.IsNullOrEmpty(docId) ? "AppId" : "DocId";
        var withinScopeValue = string.IsNullOrEmpty(docId) ? appId : docId;
        var filterQuery = inClause + " AND " + withinScopeField + " != $0";

        var records = realm.All<DocumentFontsDataDto>()
            .Filter(
                filterQuery,
                [withinScopeValue, .. inValues]);

        var uniquePsNames = new HashSet<string>();
        foreach (var record in records)
        {
            uniquePsNames.Add(record.PsName);
        }

        return [.. uniquePsNames];
    }

    public IList<DocumentFontsData> GetMissingPsNameRecords(string appId, string? docId = null)
    {
        using var realm = ConnectionFactory();
        var query = realm.All<DocumentFontsDataDto>()
            .Filter("AppId == $0 AND FoundMissing == true", appId);

        if (!string.IsNullOrEmpty(docId))
        {
            query = query.Filter("DocId == $0", docId);
        }

        var result = new List<DocumentFontsData>();
        result.AddRange(query.Select(ToDomain));
        return result;
    }

    public IList<DocumentFontsData> GetEligiblePsNamesForDeactivation(string appId, string? docId = null)
    {
        using var realm = ConnectionFactory();
        // Same shape as GetMissingPsNameRecords, filtering on EligibleForDeactivation instead of
        // FoundMissing.
        var query = realm.All<DocumentFontsDataDto>()
            .Filter("AppId == $0 AND EligibleForDeactivation == true", appId);

        if (!string.IsNullOrEmpty(docId))
        {
            query = query.Filter("DocId == $0", docId);
        }

        var result = new List<DocumentFontsData>();
        result.AddRange(query.Select(ToDomain));
        return result;
    }

    public int MarkPsNamesAsEligibleForDeactivation(IEnumerable<string> psNames)
    {
        // An empty input returns 0 without opening a connection.
        if (!psNames.Any())
        {
            return 0;
        }

        using var realm = ConnectionFactory();
        var psNamesCollection = psNames as IReadOnlyList<string> ?? psNames.ToList();
        // No offset is passed because the IN values are the only query arguments.
        var (inClause, inValues) = BuildInClause("PsName", psNamesCollection);

        var records = realm.All<DocumentFontsDataDto>()
            .Filter(
                inClause,
                [.. inValues]);

        var updatedCount = 0;
        realm.Write(() =>
        {
            foreach (var record in records)
            {
                record.EligibleForDeactivation = true;
                // The count is of records, not names, and already flagged rows count again: two
                // names matching five records across documents return 5.
                updatedCount++;
            }
        });

        return updatedCount;
    }

    public int UpdateVariationHintsByPsNames(IEnumerable<DocumentFontsVariationHint> hints)
    {
        // Hints are reduced to one valid hint per PsName before any database work.
        var hintsByPsName = BuildValidHintsByPsName(hints);
        if (hintsByPsName.Count == 0)
        {
            return 0;
        }

        using var realm = ConnectionFactory();
        var psNames = hintsByPsName.Keys.ToArray();
        var (inClause, inValues) = BuildInClause("PsName", psNames);
        // If no clause or no values come back, nothing is updated.
        if (string.IsNullOrEmpty(inClause) || inValues is null)
        {
            return 0;
        }

        var records = realm.All<DocumentFontsDataDto>()
            .Filter(
                inClause,
                [.. inValues]);

        return ApplyVariationHintsToRecords(realm, records, hintsByPsName);
    }

    private static Dictionary<string, DocumentFontsVariationHint> BuildValidHintsByPsName(IEnumerable<DocumentFontsVariationHint> hints)
    {
        var hintsCollection = hints as IReadOnlyList<DocumentFontsVariationHint> ?? hints.ToList();
        if (hintsCollection.Count == 0)
        {
            return [];
        }

        // Keys compare without case, and a later hint for the same name replaces an earlier one:
        // hints for "Arial" then "ARIAL" leave only the second hint, stored under the key "Arial".
        var validHints = new Dictionary<string, DocumentFontsVariationHint>(StringComparer.OrdinalIgnoreCase);
        foreach (var hint in hintsCollection)
        {
            // A hint needs a PsName and at least one of FontMd5 or StyleId; any other hint would
            // change nothing.
            if (string.IsNullOrEmpty(hint.PsName) || (string.IsNullOrEmpty(hint.FontMd5) && string.IsNullOrEmpty(hint.StyleId)))
            {
                continue;
            }

            validHints[hint.PsName] = hint;
        }

        return validHints;
    }

    private static int ApplyVariationHintsToRecords(
        Realms.Realm realm,
        IQueryable<DocumentFontsDataDto> records,
        Dictionary<string, DocumentFontsVariationHint> hintsByPsName)
    {
        var updatedCount = 0;
        realm.Write(() =>
        {
            foreach (var record in records)
            {
                // The lookup uses the dictionary's case-insensitive comparer, and the count rises
                // only when ApplyVariationHints reports that it applied a value.
                if (hintsByPsName.TryGetValue(record.PsName, out var hint) && ApplyVariationHints(record, hint))
                {
                    updatedCount++;
                }
            }
        });

        return updatedCount;
    }

    protected override DocumentFontsData ToDomain(DocumentFontsDataDto realmEntity)
    {
        return realmEntity.ToDomain();
    }

    protected override DocumentFontsDataDto ToRealm(DocumentFontsData domainEntity)
    {
        return DocumentFontsDataDto.FromDomain(domainEntity);
    }

    public IList<DocumentFontsData> GetDocumentFontsDataByDoc(string appId, string docId)
    {
        using var realm = ConnectionFactory();
        var query = realm.All<DocumentFontsDataDto>()
            .Filter("AppId == $0 AND DocId == $1", appId, docId);

        var result = new List<DocumentFontsData>();
        result.AddRange(query.Select(ToDomain));
        return result;
    }

    public void SaveDocumentFontsData(IEnumerable<DocumentFontsData> entities)
    {
        using var realm = ConnectionFactory();
        realm.Write(() =>
        {
            foreach (var entity in entities)
            {
                var incoming = ToRealm(entity);
                // Find by primary key decides between insert and merge; all entities are handled
                // in one write transaction.
                var existing = realm.Find<DocumentFontsDataDto>(incoming.Id);
                if (existing is null)
                {
                    realm.Add(incoming);
                    continue;
                }

                MergeDocumentFontsData(existing, incoming);
            }
        });
    }

    private static void MergeDocumentFontsData(DocumentFontsDataDto existing, DocumentFontsDataDto incoming)
    {
        // Flags are sticky: once true on the stored row, an incoming false does not clear them.
        existing.FoundMissing = existing.FoundMissing || incoming.FoundMissing;
        existing.EligibleForDeactivation = existing.EligibleForDeactivation || incoming.EligibleForDeactivation;

        // Variation fields are merged only when the incoming row carries a FontMd5 or StyleId, so
        // otherwise Is3pf keeps its stored value.
        if (!string.IsNullOrEmpty(incoming.FontMd5) || !string.IsNullOrEmpty(incoming.StyleId))
        {
            ApplyVariationHints(existing, incoming.FontMd5, incoming.StyleId, incoming.Is3pf);
        }
    }

    private static bool ApplyVariationHints(DocumentFontsDataDto existing, DocumentFontsVariationHint hint)
    {
        return ApplyVariationHints(existing, hint.FontMd5, hint.StyleId, hint.Is3pf);
    }

    private static bool ApplyVariationHints(DocumentFontsDataDto existing, string? fontMd5, string? styleId, bool is3pf)
    {
        // Returns false without touching the record when both values are empty.
        if (string.IsNullOrEmpty(fontMd5) && string.IsNullOrEmpty(styleId))
        {
            return false;
        }

        // Empty values never clear stored ones: a hint with only a StyleId keeps the existing
        // FontMd5.
        if (!string.IsNullOrEmpty(fontMd5))
        {
            existing.FontMd5 = fontMd5;
        }

        if (!string.IsNullOrEmpty(styleId))
        {
            existing.StyleId = styleId;
        }

        // Is3pf is overwritten, even to false, whenever either value is present, and the method
        // reports true even if nothing differed.
        existing.Is3pf = is3pf;
        return true;
    }
}
