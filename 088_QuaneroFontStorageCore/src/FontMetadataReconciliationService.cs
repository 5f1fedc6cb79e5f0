/*
 * Reconciles font metadata requested by MD5 or by PostScript name from three places: rows the
 * caller already loaded from the unified DB, installed-font rows fetched through the CRUD actor,
 * and the GraphQL catalog. Each reconcile method first works out which keys the DB rows already
 * cover. It then asks the actor for installed rows for the rest and queries GraphQL for what is
 * still uncovered, sending any catalog rows back to the actor as a fire-and-forget bulk update.
 * Installed and catalog rows are merged field by field, and all sources are deduplicated on MD5,
 * case-insensitive PsName, Is3pf and StyleId, with earlier sources winning. Every fetch helper
 * turns failures into an empty list, so a failed lookup only narrows the result.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.FontStorage.Contracts.Mappers;
using Quanero.GraphQlClient.Interfaces;
using Quanero.GraphQLClient.Contracts.Inputs;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.FontStorage.Core;

public class FontMetadataReconciliationService : IFontMetadataReconciliationService
{
    private readonly IGqlClient _gqlClient;
    private readonly ILogger<FontMetadataReconciliationService> _logger;

    public FontMetadataReconciliationService(IGqlClient gqlClient, ILogger<FontMetadataReconciliationService> logger)
    {
        _gqlClient = gqlClient;
        _logger = logger;
    }

    /// <summary>
    /// Only rows whose MD5 is in requestedMd5s reach the result. DB rows come first, then installed
    /// and catalog rows whose dedup key is new. ShouldReturnEmpty is set only when nothing came
    /// back from any source and dbVariations was empty.
    /// </summary>
    public async Task<FontMetaDataMdFiveReconciliationResult> ReconcileByMdFivesAsync(string[] requestedMd5s, IList<FontMetaData> dbVariations, IActorRef crudDbActor, CancellationToken cancellationToken = default)
    {
        // Remote third-party DB rows are treated as stale and re-fetched from GraphQL even though
        // they exist. Their MD5 is therefore kept out of the satisfied set below, even if another
        // row with that MD5 would satisfy it.
        var refreshMd5s = dbVariations
            .Where(v => v is { Is3pf: true, Source: FontSource.Remote })
            .Select(v => v.FontMd5)
            .Distinct(StringComparer.Ordinal)
            .ToHashSet(StringComparer.Ordinal);

        // A DB row counts only if it is non-Remote or carries a StyleId. A Remote row without a
        // StyleId leaves its MD5 missing.
        var dbSatisfiedMd5s = dbVariations
            .Where(v => !refreshMd5s.Contains(v.FontMd5))
            .Where(IsDbVariationCatalogSatisfied)
            .Select(v => v.FontMd5)
            .Distinct(StringComparer.Ordinal)
            .ToHashSet(StringComparer.Ordinal);

        // Keeps request order and any duplicate MD5s. The refresh MD5s are always in here because
        // they were excluded from the satisfied set.
        var missingFromFontMetaTable = requestedMd5s
            .Where(md5 => !dbSatisfiedMd5s.Contains(md5))
            .ToArray();

        _logger.LogInformation(
            "[METADATA-BY-MD5] DB fetched {VariationCount} variations, satisfied={SatisfiedCount}, graph-refresh={RefreshCount}",
            dbVariations.Count, dbSatisfiedMd5s.Count, refreshMd5s.Count);

        var installedMapped = await FetchInstalledFontMetaDataByMd5Async(
            missingFromFontMetaTable, crudDbActor, cancellationToken);

        // Installed Remote rows with no StyleId lack catalog detail, so their MD5s are sent to
        // GraphQL even though an installed row was found.
        var localInstalledMd5s = installedMapped
            .Where(m => m.Source == FontSource.Remote && string.IsNullOrEmpty(m.StyleId))
            .Select(m => m.FontMd5)
            .ToArray();

        // For example, with missing = [A, B, C], A in refresh, a local installed row for B and a
        // Remote unstyled installed row for C, GraphQL is asked for A (refresh) and C (the
        // concatenation). It is not asked for B.
        var missingFromGraphQl = missingFromFontMetaTable
            .Where(md5 => refreshMd5s.Contains(md5)
                          || installedMapped.All(m => m.FontMd5 != md5))
            .Concat(localInstalledMd5s)
            .Distinct(StringComparer.Ordinal)
            .ToArray();

        if (localInstalledMd5s.Length > 0)
        {
            _logger.LogInformation(
                "[METADATA-BY-MD5] {Count} Remote font(s) from InstalledFontsMetaData need catalog enrichment",
                localInstalledMd5s.Length);
        }

        var graphQlMapped = await FetchAndMapMissingMetaDataByMd5Async(
            missingFromGraphQl, crudDbActor, "METADATA-BY-MD5", cancellationToken);

        var graphFallbackCount = 0;
        // Refresh MD5s that GraphQL did not return are dropped from refreshMd5s, so their cached
        // DB rows survive the filter further down. For example, refresh {A, B} with only A
        // returned leaves refreshMd5s = {A}, a fallback count of 1, and B served from the DB row.
        if (refreshMd5s.Count > 0)
        {
            var graphMd5s = graphQlMapped
                .Select(g => g.FontMd5)
                .ToHashSet(StringComparer.Ordinal);
            var refreshedMd5s = refreshMd5s
                .Where(graphMd5s.Contains)
                .ToHashSet(StringComparer.Ordinal);

            graphFallbackCount = refreshMd5s.Count - refreshedMd5s.Count;
            refreshMd5s = refreshedMd5s;
        }

        if (graphFallbackCount > 0)
        {
            _logger.LogWarning(
                "[METADATA-BY-MD5] DB cache fallback count={FallbackCount}",
                graphFallbackCount);
        }

        // True only when something was missing and both the installed lookup and GraphQL came back
        // empty, whether from no data or from a swallowed failure.
        var graphQlEmptyResults = missingFromFontMetaTable.Length > 0 && installedMapped.Count == 0 && graphQlMapped.Count == 0;
        if (graphQlEmptyResults && dbVariations.Count == 0)
        {
            _logger.LogWarning("[METADATA-BY-MD5] No metadata found anywhere for {Count} MD5(s), returning empty response",
                missingFromFontMetaTable.Length);
            return new FontMetaDataMdFiveReconciliationResult([], ShouldReturnEmpty: true);
        }

        if (graphQlEmptyResults)
        {
            _logger.LogWarning(
                "[METADATA-BY-MD5] GraphQL returned no metadata for {MissingCount} missing MD5(s), continuing with {DbCount} DB results",
                missingFromFontMetaTable.Length,
                dbVariations.Count);
        }

        // DB rows for MD5s that GraphQL did refresh are dropped here, so the catalog rows inside
        // installedMerged replace them.
        var variationsFromDb = dbVariations
            .Where(v => !refreshMd5s.Contains(v.FontMd5))
            .ToList();
        // Installed rows and catalog rows are merged before the DB rows are given priority in
        // GenerateResponseList.
        var installedMerged = MergeInstalledWithGraph(installedMapped, graphQlMapped);
        var responseList = GenerateResponseList(requestedMd5s, variationsFromDb, installedMerged);
        LogPerMd5VariationSummary("METADATA-BY-MD5", responseList, requestedMd5s);

        _logger.LogInformation("[METADATA-BY-MD5] Returning {ReturnedCount}/{RequestedCount}", responseList.Count, requestedMd5s.Length);
        return new FontMetaDataMdFiveReconciliationResult(responseList, ShouldReturnEmpty: false);
    }

    /// <summary>
    /// Unlike the MD5 path, every Remote DB row is sent back to GraphQL, not only third-party ones.
    /// Those rows are kept as a fallback only for MD5s GraphQL does not return. The result maps
    /// each PsName to its surviving variations.
    /// </summary>
    public async Task<FontMetaDataPsNameReconciliationResult> ReconcileByPsNamesAsync(string[] requestedPsNames, IList<FontMetaData> dbVariations, IActorRef crudDbActor, CancellationToken cancellationToken = default)
    {
        var remoteDbFallback = dbVariations.Where(v => v.Source == FontSource.Remote).ToList();
        var localFontMeta = dbVariations.Where(v => v.Source != FontSource.Remote).ToList();

        // Starts as the set of names to query in GraphQL. PartitionInstalledByPsName and the union
        // below both add to this same set.
        var graphPsNames = remoteDbFallback
            .Select(v => v.PsName)
            .Distinct(StringComparer.Ordinal)
            .ToHashSet(StringComparer.Ordinal);

        var localOnlyPsNames = localFontMeta
            .Select(m => m.PsName)
            .Distinct(StringComparer.Ordinal)
            .ToHashSet(StringComparer.Ordinal);

        // Except yields distinct names, so duplicates in the request are looked up once. Only
        // names with no DB row of any source go to the installed lookup.
        var missingPsNames = requestedPsNames
            .Except(graphPsNames)
            .Except(localOnlyPsNames)
            .ToArray();

        // PartitionInstalledByPsName adds the PsNames of Remote installed rows to graphPsNames as
        // a side effect. It must run before the union below so that the array built from the set
        // includes them.
        var (localInstalled, remoteInstalledForMerge) = PartitionInstalledByPsName(
            await FetchInstalledFontMetaDataByPsNamesAsync(missingPsNames, crudDbActor, cancellationToken),
            graphPsNames);

        if (remoteInstalledForMerge.Count > 0)
        {
            _logger.LogDebug(
                "[METADATA-BY-PSNAME] {Count} Remote variation(s) from InstalledFontsMetaData flagged for GraphQL",
                remoteInstalledForMerge.Count);
        }

        // Add missing PsNames to graphPsNames for GraphQL query.
        // Union with localOnlyPsNames to avoid redundant GraphQL calls later.
        var skipGraphQlPsNames = localOnlyPsNames
            .Union(localInstalled.Select(m => m.PsName))
            .ToHashSet(StringComparer.Ordinal);

        // Every requested name not served locally is queried, including names found nowhere. For
        // example, requesting [X, Y, Z] with X in local DB, Y only in Remote DB and Z nowhere
        // sends Y and Z to GraphQL.
        graphPsNames.UnionWith(
            requestedPsNames.Except(skipGraphQlPsNames));

        var graphPsNamesArray = graphPsNames.ToArray();

        _logger.LogInformation(
            "[METADATA-BY-PSNAME] DB: local={LocalCount}, remote-stripped={RemoteCount}, graph-from-DB={GraphCount}, GraphQL PsNames={GraphPsCount}, local-installed={LocalInstalledCount}",
            localFontMeta.Count, remoteDbFallback.Count, graphPsNames.Count, graphPsNamesArray.Length, localInstalled.Count);

        var graphMapped = await FetchAndMapMissingMetaDataByPsNamesAsync(
            graphPsNamesArray, crudDbActor, cancellationToken);

        // Remote DB fallback rows are later dropped by MD5, not by PsName, whenever GraphQL
        // returned any row with that MD5.
        var graphReturnedMd5s = graphMapped
            .Select(m => m.FontMd5)
            .ToHashSet(StringComparer.Ordinal);

        var hasLocalResults = localFontMeta.Count > 0 || localInstalled.Count > 0;
        var hasRemoteFallback = remoteDbFallback.Count > 0 || remoteInstalledForMerge.Count > 0;

        // The empty result applies only when GraphQL was asked, returned nothing, and no local or
        // cached Remote rows exist. With an empty request this branch is skipped, so the map is
        // empty with ShouldReturnEmpty false.
        if (graphPsNamesArray.Length > 0 && graphMapped.Count == 0 && !hasLocalResults && !hasRemoteFallback)
        {
            _logger.LogWarning("[METADATA-BY-PSNAME] No metadata found anywhere for {Count} PsName(s), returning empty response",
                graphPsNamesArray.Length);
            return new FontMetaDataPsNameReconciliationResult(
                ShouldReturnEmpty: true,
                FontMetaDataByPsName: new Dictionary<string, List<FontMetaData>>());
        }

        if (graphPsNamesArray.Length > 0 && graphMapped.Count == 0 && hasRemoteFallback)
        {
            _logger.LogWarning(
                "[METADATA-BY-PSNAME] GraphQL returned no metadata for {Count} PsName(s); using cached Remote rows",
                graphPsNamesArray.Length);
        }

        // Unlike the MD5 path, unmatched catalog rows are not added here; they enter the merge
        // once, as graphMapped, a few lines below.
        var installedMerged = MergeInstalledWithGraphByPsName(remoteInstalledForMerge, graphMapped);

        var merged = new List<FontMetaData>();
        // De-duplicate across all sources (local DB, remote installed+graph, remote graph+DB fallback) by
        // (MD5, PsName, Is3pf, StyleId) — preferring the local row when both sides have one.
        var seen = new HashSet<VariationDedupKey>(VariationDedupKeyComparer.Instance);
        AppendUniqueVariations(merged, localFontMeta, seen);
        AppendUniqueVariations(merged, localInstalled, seen);
        AppendUniqueVariations(merged, installedMerged, seen);
        AppendUniqueVariations(merged, graphMapped, seen);
        // The order of these calls sets precedence, because the first row with a given key wins. A
        // cached Remote row is used only when GraphQL returned nothing for its MD5, even if its
        // PsName or StyleId differ from the catalog rows.
        AppendUniqueVariations(merged, remoteDbFallback.Where(v => !graphReturnedMd5s.Contains(v.FontMd5)), seen);

        // Grouping uses the default case-sensitive string comparison, while dedup ignores case.
        // Names that differ only in case therefore become separate keys. Keys are the PsName each
        // row carries, not the requested spelling.
        var psNameMap = merged.GroupBy(f => f.PsName).ToDictionary(
            g => g.Key,
            g => g.ToList()
        );

        foreach (var kvp in psNameMap.Where(kvp => kvp.Value.Count > 1))
        {
            _logger.LogInformation(
                "[METADATA-BY-PSNAME] PsName={PsName} has {VariationCount} variation(s): [{Summary}]",
                kvp.Key, kvp.Value.Count, FormatVariationSummary(kvp.Value));
        }

        _logger.LogInformation("[METADATA-BY-PSNAME] Returning {EntryCount} metadata entries ({PsNameCount} unique PsNames)", merged.Count, psNameMap.Count);

        return new FontMetaDataPsNameReconciliationResult(
            ShouldReturnEmpty: false,
            FontMetaDataByPsName: psNameMap);
    }

    // Pairs each installed row with its catalog counterpart(s) by MD5 + PsName. An installed row absent from the
    // graph response is kept as-is; graph rows not yet represented are appended afterwards.
    internal static List<FontMetaData> MergeInstalledWithGraph(
        IList<FontMetaData> installedMapped,
        IList<FontMetaData> graphMapped)
    {
        // One seen set covers both the installed loop and the final append. A catalog row already
        // folded into an installed row is not appended again, because its key matches the merged
        // key: same MD5, same PsName ignoring case, and its own Is3pf and StyleId.
        var seen = new HashSet<VariationDedupKey>(VariationDedupKeyComparer.Instance);
        var merged = new List<FontMetaData>();

        foreach (var installed in installedMapped)
        {
            AddInstalledWithMatchingGraphRows(installed, graphMapped, seen, merged);
        }

        AppendUniqueVariations(merged, graphMapped, seen);
        return merged;
    }

    /// <summary>
    /// Returns only installed rows, merged or kept as-is. Catalog rows with no installed match are
    /// left for the caller to add.
    /// </summary>
    internal static List<FontMetaData> MergeInstalledWithGraphByPsName(
        IList<FontMetaData> installedMapped,
        IList<FontMetaData> graphMapped)
    {
        var seen = new HashSet<VariationDedupKey>(VariationDedupKeyComparer.Instance);
        var merged = new List<FontMetaData>();

        foreach (var installed in installedMapped)
        {
            AddInstalledWithMatchingGraphRows(installed, graphMapped, seen, merged);
        }

        return merged;
    }

    /// <summary>
    /// Installed values win for most descriptive text when non-empty, but FamilyId and FontFormat
    /// prefer the catalog value. Source, access, availability and third-party flags always come
    /// from the catalog. MD5 and LastUpdated always stay installed, and IsVariable is true if
    /// either side says so. Nullable non-string fields fall back only on null, not on default
    /// values.
    /// </summary>
    internal static FontMetaData MergeCatalogFields(FontMetaData installed, FontMetaData graph) =>
        new(
            FontSenseId: Coalesce(installed.FontSenseId, graph.FontSenseId),
            FontId: Coalesce(installed.FontId, graph.FontId),
            FontMd5: installed.FontMd5,
            FamilyId: Coalesce(graph.FamilyId, installed.FamilyId),
            FontName: Coalesce(installed.FontName, graph.FontName),
            PsName: Coalesce(installed.PsName, graph.PsName),
            FamilyName: Coalesce(installed.FamilyName, graph.FamilyName),
            FontStyle: Coalesce(installed.FontStyle, graph.FontStyle),
            FontWeight: Coalesce(installed.FontWeight, graph.FontWeight),
            FontWidth: Coalesce(installed.FontWidth, graph.FontWidth),
            FontFormat: Coalesce(graph.FontFormat, installed.FontFormat),
            Source: graph.Source,
            LastUpdated: installed.LastUpdated,
            IsPrivateFont: graph.IsPrivateFont,
            IsCustomFont: graph.IsCustomFont,
            StyleId: Coalesce(installed.StyleId, graph.StyleId),
            Version: Coalesce(installed.Version, graph.Version),
            ExpiryDate: installed.ExpiryDate ?? graph.ExpiryDate,
            StyleDisplayName: Coalesce(installed.StyleDisplayName, graph.StyleDisplayName),
            Foundry: Coalesce(installed.Foundry, graph.Foundry),
            IsUnavailable: graph.IsUnavailable,
            Accesses: graph.Accesses,
            IsAccessRequested: graph.IsAccessRequested,
            Is3pf: graph.Is3pf,
            VariationIdentifier: string.IsNullOrEmpty(installed.VariationIdentifier) ? graph.VariationIdentifier : installed.VariationIdentifier,
            VersionSequence: installed.VersionSequence ?? graph.VersionSequence,
            Variety: Coalesce(installed.Variety, graph.Variety),
            UpgradeNote: Coalesce(installed.UpgradeNote, graph.UpgradeNote),
            IsVariable: installed.IsVariable || graph.IsVariable
        );

    /// <summary>
    /// A null StyleId is stored as empty, so rows with null and empty StyleIds share a key. Sets of
    /// these keys must use VariationDedupKeyComparer, since the record's own equality compares
    /// PsName case-sensitively.
    /// </summary>
    internal readonly record struct VariationDedupKey(
        string Md5,
        string PsName,
        bool Is3pf,
        string StyleId)
    {
        public static VariationDedupKey From(FontMetaData meta) =>
            From(meta.FontMd5, meta.PsName, meta.Is3pf, meta.StyleId);

        public static VariationDedupKey From(string md5, string psName, bool is3pf, string? styleId) =>
            new(md5, psName, is3pf, styleId ?? string.Empty);
    }

    /// <summary>
    /// PsName is compared ignoring case and the rest ordinally. Hashing uses the matching comparers
    /// so equal keys hash alike: ("m", "Foo", false, "") equals ("m", "FOO", false, ""). A null Md5
    /// or PsName makes GetHashCode throw ArgumentNullException.
    /// </summary>
    private sealed class VariationDedupKeyComparer : IEqualityComparer<VariationDedupKey>
    {
        public static readonly VariationDedupKeyComparer Instance = new();
        public bool Equals(VariationDedupKey x, VariationDedupKey y) =>
            string.Equals(x.Md5, y.Md5, StringComparison.Ordinal)
            && string.Equals(x.PsName, y.PsName, StringComparison.OrdinalIgnoreCase)
            && x.Is3pf == y.Is3pf
            && string.Equals(x.StyleId, y.StyleId, StringComparison.Ordinal);

        public int GetHashCode(VariationDedupKey obj) =>
            HashCode.Combine(
                StringComparer.Ordinal.GetHashCode(obj.Md5),
                StringComparer.OrdinalIgnoreCase.GetHashCode(obj.PsName),
                obj.Is3pf,
                StringComparer.Ordinal.GetHashCode(obj.StyleId));
    }

    // DB rows for requested MD5s come first; secondary rows are added only when their dedup key is new.
    internal static List<FontMetaData> GenerateResponseList(
        IEnumerable<string> requestedMd5s,
        IList<FontMetaData> dbVariations,
        IList<FontMetaData> secondaryVariations)
    {
        var requestedSet = new HashSet<string>(requestedMd5s, StringComparer.Ordinal);
        var seen = new HashSet<VariationDedupKey>(VariationDedupKeyComparer.Instance);
        var result = new List<FontMetaData>();

        // DB rows are added without a dedup check, so duplicates among them are all kept. Only
        // their keys are recorded, to block secondary rows with the same key.
        foreach (var dbEntry in dbVariations.Where(dbEntry => requestedSet.Contains(dbEntry.FontMd5)))
        {
            result.Add(dbEntry);
            seen.Add(VariationDedupKey.From(dbEntry));
        }

        // Local/graph variations can share an MD5 with the DB rows above but have a different PsName. Keep those
        // only when their dedup key is not already represented.
        foreach (var secondary in secondaryVariations
                     .Where(secondary => requestedSet.Contains(secondary.FontMd5) && seen.Add(VariationDedupKey.From(secondary))))
        {
            // The seen.Add inside the filter both tests and records the key, so among secondary
            // rows the first one with a given key wins too.
            result.Add(secondary);
        }

        return result;
    }

    /// <summary>
    /// Splits installed rows whose PsName is absent from <paramref name="graphPsNames"/>: Remote rows are queued
    /// for a catalog lookup (their PsName is added to <paramref name="graphPsNames"/>); the rest are kept as local results.
    /// </summary>
    internal static (List<FontMetaData> localInstalled, List<FontMetaData> remoteInstalledForMerge) PartitionInstalledByPsName(
        IList<FontMetaData> installedRows,
        HashSet<string> graphPsNames)
    {
        var localInstalled = new List<FontMetaData>();
        var remoteInstalledForMerge = new List<FontMetaData>();

        // The sequence is lazy and is enumerated twice below, once for Remote rows and once for
        // the rest.
        var candidates = installedRows.Where(row => !graphPsNames.Contains(row.PsName));

        foreach (var row in candidates.Where(row => row.Source == FontSource.Remote))
        {
            // The caller's set is modified here, and the caller later sends every name in that set
            // to GraphQL.
            graphPsNames.Add(row.PsName);
            remoteInstalledForMerge.Add(row);
        }

        localInstalled.AddRange(candidates.Where(row => row.Source != FontSource.Remote));

        return (localInstalled, remoteInstalledForMerge);
    }

    /// <summary>
    /// An empty input returns at once without messaging the actor. An error reported in the
    /// response, an Ask timeout after DefaultAskTimeout, or any other exception, cancellation
    /// included, is logged as a warning and yields an empty list.
    /// </summary>
    private async Task<List<FontMetaData>> FetchInstalledFontMetaDataByMd5Async(string[] missingMd5s, IActorRef crudDbActor, CancellationToken cancellationToken)
    {
        if (missingMd5s.Length == 0)
        {
            return [];
        }

        try
        {
            var response = await crudDbActor.Ask<GetAllInstalledFontsMetaDataByMd5sResponse>(
                new GetAllInstalledFontsMetaDataByMd5sMessage(missingMd5s),
                FontStorageConstants.DefaultAskTimeout,
                cancellationToken);

            if (response.Exception is not null)
            {
                _logger.LogWarning(response.Exception, "[METADATA-BY-MD5] InstalledFontsMetaData lookup failed");
                return [];
            }

            var mapped = new List<FontMetaData>();
            foreach (var installed in response.AllVariations)
            {
                mapped.Add(InstalledFontsMetaDataToFontMetaDataMapper.MapToFontMetaData(installed));
            }

            _logger.LogInformation("[METADATA-BY-MD5] Installed fetched {Count} variation(s)", mapped.Count);
            return mapped;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "[METADATA-BY-MD5] InstalledFontsMetaData lookup threw");
            return [];
        }
    }

    /// <summary>
    /// Rows are flattened out of the per-PsName dictionary. The keys are dropped, and each mapped
    /// row keeps its own PsName.
    /// </summary>
    private async Task<List<FontMetaData>> FetchInstalledFontMetaDataByPsNamesAsync(string[] missingPsNames, IActorRef crudDbActor, CancellationToken cancellationToken)
    {
        if (missingPsNames.Length == 0)
        {
            return [];
        }

        try
        {
            var response = await crudDbActor.Ask<GetInstalledFontsMetaDataByPsNamesResponse>(
                new GetInstalledFontsMetaDataByPsNamesMessage(missingPsNames),
                FontStorageConstants.DefaultAskTimeout,
                cancellationToken);

            if (response.Exception is not null)
            {
                _logger.LogWarning(response.Exception, "[METADATA-BY-PSNAME] InstalledFontsMetaData lookup failed");
                return [];
            }

            var mapped = new List<FontMetaData>();
            foreach (var kvp in response.MetaDataByPsName)
            {
                foreach (var installed in kvp.Value)
                {
                    mapped.Add(InstalledFontsMetaDataToFontMetaDataMapper.MapToFontMetaData(installed));
                }
            }

            _logger.LogInformation("[METADATA-BY-PSNAME] Installed fetched {Count}", mapped.Count);
            return mapped;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "[METADATA-BY-PSNAME] InstalledFontsMetaData lookup threw");
            return [];
        }
    }

    /// <summary>
    /// Failures are logged as errors rather than warnings and yield an empty list. logTag only sets
    /// the log prefix.
    /// </summary>
    private async Task<List<FontMetaData>> FetchAndMapMissingMetaDataByMd5Async(string[] missingMd5s, IActorRef crudDbActor, string logTag, CancellationToken cancellationToken)
    {
        if (missingMd5s.Length == 0)
        {
            return [];
        }

        try
        {
            var variationsInput = new VariationsInput(missingMd5s, true);
            var gqlVariations = await _gqlClient.GetFontMetaData(variationsInput, cancellationToken);

            var mapped = VariationToFontMetaDataMapper.MapVariationsToFontMetaDataCollection(gqlVariations).ToList();

            _logger.LogInformation("[{LogTag}] GraphQL fetched {FetchedCount}/{RequestedCount} by MD5", logTag, mapped.Count, missingMd5s.Length);

            if (mapped.Count > 0)
            {
                var bulkUpdate = new BulkUpdateEntityMessage<FontMetaData>
                {
                    DbId = DbId.UnifiedDb,
                    Entities = mapped.ToArray()
                };
                // Tell does not wait, so the returned list does not depend on whether the DB write
                // succeeds.
                crudDbActor.Tell(bulkUpdate);
            }

            return mapped;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "[{LogTag}] GraphQL by MD5 failed", logTag);
            return [];
        }
    }

    /// <summary>
    /// Same pattern as the MD5 lookup, querying by PsName with family and licence expansion
    /// switched on in the input.
    /// </summary>
    private async Task<List<FontMetaData>> FetchAndMapMissingMetaDataByPsNamesAsync(string[] missingPsNames, IActorRef crudDbActor, CancellationToken cancellationToken)
    {
        if (missingPsNames.Length == 0)
        {
            return [];
        }

        try
        {
            var variationsInput = new VariationsInput(missingPsNames, expandMarketingFamilies: true, expandLicenses: true);
            var gqlVariations = await _gqlClient.GetFontMetaDataByPsNames(variationsInput, cancellationToken);

            _logger.LogInformation("[METADATA-BY-PSNAME] GraphQL returned {VariationCount} variations for {PsNameCount} PsName(s)", gqlVariations.Count, missingPsNames.Length);

            var mapped = VariationToFontMetaDataMapper.MapVariationsToFontMetaDataCollection(gqlVariations).ToList();

            _logger.LogInformation("[METADATA-BY-PSNAME] GraphQL fetched {FetchedCount}/{RequestedCount} by PsName",
                mapped.Count, missingPsNames.Length);

            if (mapped.Count > 0)
            {
                var bulkUpdate = new BulkUpdateEntityMessage<FontMetaData>
                {
                    DbId = DbId.UnifiedDb,
                    Entities = mapped.ToArray()
                };
                crudDbActor.Tell(bulkUpdate);
            }

            return mapped;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "[METADATA-BY-PSNAME] GraphQL by PsName failed");
            return [];
        }
    }

    /// <summary>
    /// Empty counts as missing: Coalesce("", "x") gives "x", while Coalesce(null, "") gives "".
    /// </summary>
    private static string? Coalesce(string? primary, string? fallback) =>
        string.IsNullOrEmpty(primary) ? fallback : primary;

    /// <summary>
    /// With no catalog match the installed row is kept unchanged if its key is new. Otherwise one
    /// merged row is emitted per match, keyed by the installed MD5 and PsName plus the catalog
    /// Is3pf and StyleId. For example, two catalog rows with StyleIds s1 and s2 turn one installed
    /// row into two output rows.
    /// </summary>
    private static void AddInstalledWithMatchingGraphRows(
        FontMetaData installed,
        IList<FontMetaData> graphMapped,
        HashSet<VariationDedupKey> seen,
        List<FontMetaData> result)
    {
        var matches = GetGraphMatchesByMd5AndPsName(installed, graphMapped);

        if (matches.Count == 0)
        {
            if (seen.Add(VariationDedupKey.From(installed)))
            {
                result.Add(installed);
            }

            return;
        }

        foreach (var graph in matches)
        {
            var key = VariationDedupKey.From(installed.FontMd5, installed.PsName, graph.Is3pf, graph.StyleId);
            if (!seen.Add(key))
                continue;

            result.Add(MergeCatalogFields(installed, graph));
        }
    }

    /// <summary>
    /// Remote rows need a StyleId to count as carrying catalog data; non-Remote rows always count.
    /// </summary>
    private static bool IsDbVariationCatalogSatisfied(FontMetaData variation) =>
        variation.Source != FontSource.Remote || !string.IsNullOrEmpty(variation.StyleId);

    /// <summary>
    /// The matching rules follow the dedup comparer: MD5 is compared ordinally and PsName ignoring
    /// case.
    /// </summary>
    private static List<FontMetaData> GetGraphMatchesByMd5AndPsName(FontMetaData installed, IList<FontMetaData> graphMapped) =>
        graphMapped
            .Where(g => string.Equals(g.FontMd5, installed.FontMd5, StringComparison.Ordinal)
                        && string.Equals(g.PsName, installed.PsName, StringComparison.OrdinalIgnoreCase))
            .ToList();

    private static void AppendUniqueVariations(
        List<FontMetaData> target,
        IEnumerable<FontMetaData> source,
        HashSet<VariationDedupKey> seen)
    {
        // The first item with a given key wins. Since callers share one seen set across several
        // calls, the order of those calls decides which source's row survives.
        foreach (var item in source.Where(item => seen.Add(VariationDedupKey.From(item))))
        {
            target.Add(item);
        }
    }

    /// <summary>
    /// Diagnostic: once per requested MD5 with >1 variation, log each variation's PsName, Is3pf, StyleId and
    /// Accesses count.
    /// </summary>
    private void LogPerMd5VariationSummary(string logTag, IList<FontMetaData> variations, IEnumerable<string> requestedMd5s)
    {
        var requestedSet = new HashSet<string>(requestedMd5s, StringComparer.Ordinal);

        // Groups by MD5 with case-sensitive comparison and logs only groups holding more than one
        // variation.
        foreach (var group in variations
                     .Where(v => requestedSet.Contains(v.FontMd5))
                     .GroupBy(v => v.FontMd5))
        {
            var list = group.ToArray();
            if (list.Length <= 1)
                continue;

            _logger.LogInformation(
                "[{LogTag}] MD5={Md5} returned {VariationCount} catalog variation(s) (MD5+PsName+Is3pf+StyleId dedup): [{Summary}]",
                logTag, group.Key, list.Length, FormatVariationSummary(list));
        }
    }

    /// <summary>
    /// A null StyleId prints as empty and a null Accesses list counts as 0, so the summary never
    /// throws on those fields.
    /// </summary>
    private static string FormatVariationSummary(IEnumerable<FontMetaData> variations) =>
        string.Join(" | ", variations.Select(v => $"PsName={v.PsName}, Is3pf={v.Is3pf}, StyleId={v.StyleId ?? ""}, Accesses={v.Accesses?.Count ?? 0}"));

}
