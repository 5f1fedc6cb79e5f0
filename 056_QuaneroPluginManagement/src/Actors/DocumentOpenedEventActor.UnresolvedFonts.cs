using Akka.Actor;
using Akka.Dispatch;
using Quanero.PluginManagement.Contracts;
using System.Diagnostics;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Akka.Event;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Services;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Core;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.NotificationService.Contracts.ActorMessages;
using Quanero.NotificationService.Contracts.Models;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;
using ZeroMqMessages = Quanero.ZeroMqDealer.Contracts.ActorMessages;

namespace Quanero.PluginManagement.Actors;

/// <summary>
/// Processes DocumentOpenedEvent messages from plugins.
/// Parses font metadata from XMP, resolves fonts against local catalog,
/// evaluates user entitlements, and returns ActivationList.
/// </summary>
public partial class DocumentOpenedEventActor : PluginEventActorBase, IWithUnboundedStash
{
    /// <summary>
    /// Picks the best DB row for merging fields onto a plugin font PostScript entry.
    ///
    /// With <paramref name="strictIsVariable"/> (independent VF catalog query), only rows where
    /// <see cref="InstalledFontsMetaData.IsVariable"/> is true are considered. Otherwise all rows
    /// are eligible (family-wide lookup) and the tie-breaker picks variable-oriented rows.
    ///
    /// If there are multiple different MD5 hashes in the bucket, the plugin likely supplied a PS name
    /// that does not match catalog <c>ps_name</c> exactly (m-suffixed instance vs base VF). This method
    /// then prefers:
    /// 1) exact <c>font_style</c> match to plugin <c>face</c>, then
    /// 2) ps_name sharing the longest common prefix with the plugin ps_name (e.g. MajorMonoDisplay-Regularm).
    /// If none of those apply, falls back to the first row.
    /// </summary>
    private static InstalledFontsMetaData? PickBestFamilyRow(
        InternalFontData font,
        List<InstalledFontsMetaData> rows,
        bool strictIsVariable = true)
    {
        // When strictIsVariable is false, candidates is the caller's list itself, not a copy.
        var candidates = strictIsVariable
            ? rows.Where(r => r.IsVariable).ToList()
            : rows;

        // Null is returned when rows is empty, or when strict filtering leaves no variable row.
        if (candidates.Count == 0)
            return null;
        if (candidates.Count == 1)
            return candidates[0];

        // When every candidate shares one MD5 (or all have none), any row points to the same file,
        // so the first is used. For example, 3 rows with one MD5 give candidates[0].
        var md5Count = candidates.Select(r => r.FontMd5).Distinct().Count();
        if (md5Count <= 1)
            return candidates[0];

        if (!string.IsNullOrEmpty(font.Face))
        {
            // On an exact case-insensitive face/style match, the first such row in list order
            // wins.
            var styleMatch = candidates.FirstOrDefault(r =>
                string.Equals(r.FontStyle, font.Face, StringComparison.OrdinalIgnoreCase));
            if (styleMatch != null)
                return styleMatch;
        }

        var psName = font.PostScriptName ?? string.Empty;
        if (!string.IsNullOrEmpty(psName))
        {
            // LINQ ordering is stable, so rows with an equal prefix length keep their list order
            // and the earliest one wins.
            var prefixMatch = candidates
                .Where(r => !string.IsNullOrEmpty(r.PsName))
                .OrderByDescending(r => VariableFontResolutionHelper.CommonPrefixLength(psName, r.PsName!))
                .FirstOrDefault();
            // This is null only when every candidate has an empty PsName.
            if (prefixMatch != null)
                return prefixMatch;
        }

        return candidates[0];
    }

    /// <summary>
    /// Resolves a human-readable family name for a <see cref="InternalFontData"/> entry.
    /// Order of preference:
    /// <list type="bullet">
    /// <item>1. Plugin-supplied XMP family name (via the <c>_pluginFamilyNamesByPsName</c> lookup).</item>
    /// <item>2. <see cref="InternalFontData.AdobeXMPFontDataFamily"/> (raw XMP value, possibly a PS-name-shaped f-string).</item>
    /// <item>3. <see cref="InternalFontData.Family"/> (catalog or DB-side family).</item>
    /// <item>4. Strip variable-font suffix (m-suffix / instance naming) from PostScript name.</item>
    /// <item>5. For variable fonts, derive a family name from the PostScript name.</item>
    /// </list>
    /// </summary>
    private string? ResolveFamilyName(InternalFontData font)
    {
        // The plugin family lookup is probed with this same name, so OriginalPsName takes
        // precedence over PostScriptName as the key.
        var originalPsName = font.OriginalPsName ?? font.PostScriptName ?? string.Empty;

        // 1. Plugin-supplied family name
        if (_pluginFamilyNamesByPsName != null
            && _pluginFamilyNamesByPsName.TryGetValue(originalPsName, out var pluginFamily)
            && !string.IsNullOrEmpty(pluginFamily))
            return pluginFamily;

        // 2. XMP family
        if (!string.IsNullOrEmpty(font.AdobeXMPFontDataFamily))
            return font.AdobeXMPFontDataFamily;

        // 3. DB/catalog family
        if (!string.IsNullOrEmpty(font.Family))
            return font.Family;

        // 4. PostScript name → strip variable-font suffix
        if (!string.IsNullOrEmpty(originalPsName))
        {
            var variableParse = _variableFontDetector.TryParseVariableInstance(originalPsName);
            // A parse with an empty BasePsName falls through to step 5 rather than returning.
            if (variableParse != null && !string.IsNullOrEmpty(variableParse.BasePsName))
                return MessageParsingService.HumanizePsName(variableParse.BasePsName);
        }

        // 5. Last-resort derivation for variable fonts only
        // If we know this is a variable font but have no better family name, derive one from the PS name
        if (font.IsVariable && !string.IsNullOrEmpty(originalPsName))
        {
            var derived = VariableFontResolutionHelper.DeriveFamilyNameFromPsName(originalPsName);
            return derived;
        }

        // A null result leaves the font out of the Discovery search, so its Md5 stays empty.
        return null;
    }

    // ------------------------------------------------------------------
    // Unresolved font helpers
    // ------------------------------------------------------------------

    /// <summary>
    /// True when the font is PostScript-identified but has no resolved MD5 yet.
    /// </summary>
    private static bool IsFontMissingMd5WithPsName(InternalFontData font) =>
        string.IsNullOrEmpty(font.Md5) && !string.IsNullOrEmpty(font.PostScriptName);

    /// <summary>
    /// Collects unresolved fonts (empty MD5 + has PS name) from both PS-name-keyed and family-keyed dictionaries.
    /// </summary>
    private static List<InternalFontData> CollectUnresolvedFonts(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        Dictionary<string, InternalFontData> allFontsForPlugin)
    {
        // Entries from fontsByPostScriptName come first, so when both dictionaries hold the same
        // PS name (compared case-insensitively), the first of those entries is kept. The filter
        // guarantees PostScriptName is non-empty, which makes the null-forgiving key safe.
        return fontsByPostScriptName.Values
            .Concat(allFontsForPlugin.Values)
            .Where(IsFontMissingMd5WithPsName)
            .GroupBy(f => f.PostScriptName!, StringComparer.OrdinalIgnoreCase)
            .Select(g => g.First())
            .ToList();
    }

    /// <summary>
    /// Ensures unresolved fonts are flagged variable when XMP/PS parse indicates so,
    /// then keeps only entries that must run through DB + Discovery.
    /// </summary>
    private List<InternalFontData> SelectVariableUnresolvedCandidates(List<InternalFontData> unresolved)
    {
        // This mutates the shared font objects, so the IsVariable flag is also visible through
        // both dictionaries.
        foreach (var font in unresolved)
            MarkVariableIfPsOrXmpIndicates(font);

        // Static (non-variable) unresolved fonts are dropped here and never reach DB or Discovery.
        return unresolved.Where(f => f.IsVariable).ToList();
    }

    /// <summary>
    /// Resolves unresolved variable fonts after catalog prefetch: DB first, then Discovery.
    /// </summary>
    private async Task ResolveUnresolvedFontsAfterCatalogAsync(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        Dictionary<string, InternalFontData> allFontsForPlugin)
    {
        var unresolved = CollectUnresolvedFonts(fontsByPostScriptName, allFontsForPlugin);

        if (unresolved.Count == 0)
        {
            Logger.Info("[POST-CATALOG-RESOLVE] No unresolved fonts to process");
            return;
        }

        var unresolvedVariableFonts = SelectVariableUnresolvedCandidates(unresolved);

        if (unresolvedVariableFonts.Count == 0)
        {
            Logger.Info("[POST-CATALOG-RESOLVE] {0} unresolved font(s) are not variable; skipping DB + Discovery", unresolved.Count);
            return;
        }

        Logger.Info("[POST-CATALOG-RESOLVE] Collected {0} unresolved variable font(s) for DB + Discovery ({1} static skipped)",
            unresolvedVariableFonts.Count, unresolved.Count - unresolvedVariableFonts.Count);

        // This is a case-insensitive union of both dictionaries. TryAdd never overwrites, so on a
        // key collision the fontsByPostScriptName entry wins over the allFontsForPlugin one.
        var lookup = new Dictionary<string, InternalFontData>(fontsByPostScriptName, StringComparer.OrdinalIgnoreCase);
        foreach (var kvp in allFontsForPlugin)
            lookup.TryAdd(kvp.Key, kvp.Value);

        // Resolution is read back from each font's Md5 afterwards, so the DB step must fill Md5 on
        // these same objects. DB runs first so that only what it leaves empty goes on to
        // Discovery.
        await QueryInstalledFontsForUnresolvedFontsAsync(unresolvedVariableFonts);

        // For example, with 5 variable candidates where the DB fills 3, afterDbUnresolved has 2
        // entries and resolvedByDb is 3.
        var afterDbUnresolved = unresolvedVariableFonts.Where(f => string.IsNullOrEmpty(f.Md5)).ToList();
        var resolvedByDb = unresolvedVariableFonts.Count - afterDbUnresolved.Count;
        Logger.Info("[POST-CATALOG-RESOLVE] DB resolved {0}/{1} font(s)", resolvedByDb, unresolvedVariableFonts.Count);

        if (afterDbUnresolved.Count > 0)
        {
            await ResolveFontsViaDiscoverySearchAsync(afterDbUnresolved);

            var afterDiscoveryUnresolved = afterDbUnresolved.Where(f => string.IsNullOrEmpty(f.Md5)).ToList();
            var resolvedByDiscovery = afterDbUnresolved.Count - afterDiscoveryUnresolved.Count;
            Logger.Info("[POST-CATALOG-RESOLVE] Discovery resolved {0}/{1} font(s)", resolvedByDiscovery, afterDbUnresolved.Count);

            if (afterDiscoveryUnresolved.Count > 0)
                LogFontsStillMissingMd5AfterResolution(afterDiscoveryUnresolved);
        }

        // This takes fonts resolved by either DB or Discovery, so all new MD5s go through one
        // enrichment batch.
        var resolvedFonts = unresolvedVariableFonts.Where(f => !string.IsNullOrEmpty(f.Md5)).ToList();
        if (resolvedFonts.Count > 0)
        {
            // An explicit false is reset to null before enrichment. True and null are left
            // unchanged.
            foreach (var font in resolvedFonts.Where(f => f.Is3pf == false))
                font.Is3pf = null;

            Logger.Info("[POST-CATALOG-RESOLVE] Enriching {0} resolved font(s) via FontMetaData (single MD5 batch)", resolvedFonts.Count);
            // The merged lookup is passed so enrichment can reach entries from either dictionary
            // by key.
            await EnrichByMd5Async(resolvedFonts, lookup);
        }
    }

    private void LogFontsStillMissingMd5AfterResolution(List<InternalFontData> unresolvedFonts)
    {
        Logger.Warning("[POST-CATALOG-RESOLVE] {0} font(s) remain unresolved after DB + Discovery",
            unresolvedFonts.Count);

        // At most 5 names are logged. With 8 unresolved fonts, this gives 5 lines plus "... and 3
        // more".
        foreach (var font in unresolvedFonts.Take(5))
        {
            Logger.Warning("[POST-CATALOG-RESOLVE] Unresolved: '{0}'{1}",
                font.PostScriptName,
                !string.IsNullOrEmpty(font.OriginalPsName) ? $" (original: '{font.OriginalPsName}')" : "");
        }

        if (unresolvedFonts.Count > 5)
            Logger.Warning("[POST-CATALOG-RESOLVE] ... and {0} more", unresolvedFonts.Count - 5);
    }

    /// <summary>
    /// Resolves variable fonts from the plugin document by calling Discovery search with family names.
    /// Fonts without a resolvable family name are skipped.
    /// </summary>
    private async Task ResolveFontsViaDiscoverySearchAsync(List<InternalFontData> fonts)
    {
        if (fonts.Count == 0)
            return;

        Logger.Info("[DISCOVERY-SEARCH] {0} unresolved variable font(s) querying Discovery search",
            fonts.Count);

        foreach (var font in fonts)
        {
            Logger.Debug("[DISCOVERY-SEARCH] Candidate: '{0}' (VF)",
                font.PostScriptName);
        }

        // Map each font to its resolved family name; fonts sharing a family share one search query.
        var familyNameByFont = new Dictionary<InternalFontData, string>();
        // Fonts whose family name cannot be resolved get no map entry, so they are never queried.
        foreach (var font in fonts)
        {
            var familyName = ResolveFamilyName(font);
            if (!string.IsNullOrEmpty(familyName))
            {
                familyNameByFont[font] = familyName;
            }
        }

        if (familyNameByFont.Count == 0)
        {
            Logger.Warning("[DISCOVERY-SEARCH] No family names resolved for candidates, skipping Discovery search");
            return;
        }

        var matchedCount = await ApplyDiscoveryMatchesAsync(fonts, familyNameByFont, "DISCOVERY-SEARCH");
        // The shown caller passes only fonts with an empty Md5, so every non-empty Md5 here was
        // set by this search.
        var resolvedCount = fonts.Count(f => !string.IsNullOrEmpty(f.Md5));
        Logger.Info("[DISCOVERY-SEARCH] Discovery resolved {0}/{1} font(s) ({2} via search)",
            resolvedCount, fonts.Count, matchedCount);
    }

    /// <summary>
    /// Queries Discovery for VF metadata per unique family name and applies matches to each font.
    /// </summary>
    private async Task<int> ApplyDiscoveryMatchesAsync(
        List<InternalFontData> variableFonts,
        Dictionary<InternalFontData, string> familyNameByFont,
        string logPrefix,
        CancellationToken ct = default)
    {
        // Grouping is case-insensitive, so family names that differ only in case share one query.
        // The key keeps the casing of the first font seen.
        var fontsByFamilyName = new Dictionary<string, List<InternalFontData>>(StringComparer.OrdinalIgnoreCase);
        foreach (var font in variableFonts)
        {
            if (!familyNameByFont.TryGetValue(font, out var familyName))
                continue;

            if (!fontsByFamilyName.TryGetValue(familyName, out var bucket))
            {
                bucket = new List<InternalFontData>();
                fontsByFamilyName[familyName] = bucket;
            }

            bucket.Add(font);
        }

        Logger.Info("[{0}] Querying Discovery for {1} unique family name(s) across {2} font(s)",
            logPrefix, fontsByFamilyName.Count, variableFonts.Count);

        // There is one query per unique family name, and the queries run concurrently.
        // QueryDiscoveryForMatchAsync catches every exception, cancellation included, so one
        // failed family cannot fault Task.WhenAll.
        var tasks = fontsByFamilyName.Keys
            .Select(familyName => QueryDiscoveryForMatchAsync(familyName, ct))
            .ToList();

        var results = await Task.WhenAll(tasks);
        var matchedCount = 0;
        foreach (var (familyName, match) in results)
        {
            // A match without an MD5 is treated the same as no match.
            if (match is null || string.IsNullOrEmpty(match.Md5) ||
                !fontsByFamilyName.TryGetValue(familyName, out var bucket))
                continue;

            foreach (var font in bucket)
            {
                // This guard keeps an already-resolved font from being overwritten or counted
                // twice. matchedCount counts fonts, not families: a family bucket of 3 fonts adds
                // 3.
                if (!string.IsNullOrEmpty(font.Md5))
                    continue;

                ApplyDiscoveryMatchToFont(font, match, logPrefix);
                matchedCount++;
            }
        }

        Logger.Info("[{0}] Discovery matched {1}/{2} family name(s)",
            logPrefix, results.Count(r => r.Match != null), fontsByFamilyName.Count);

        return matchedCount;
    }

    /// <summary>
    /// Queries the Discovery search client for VF metadata matching a family name.
    /// </summary>
    private async Task<(string FamilyName, DiscoveryVariableFontMatch? Match)> QueryDiscoveryForMatchAsync(
        string familyName,
        CancellationToken ct)
    {
        try
        {
            var match = await _discoverySearchClient.ResolveVariableFontMatchAsync(familyName, ct);
            return (familyName, match);
        }
        catch (Exception ex)
        {
            // A failure or cancellation is logged and turned into a null match, so this family's
            // fonts keep an empty Md5.
            Logger.Warning(ex, "[VAR-FONT-DISCOVERY] Failed to query Discovery for '{0}'", familyName);
            return (familyName, null);
        }
    }

    /// <summary>
    /// Applies a Discovery match result to a font's MD5 and familyId fields.
    /// </summary>
    private void ApplyDiscoveryMatchToFont(
        InternalFontData font,
        DiscoveryVariableFontMatch match,
        string logPrefix)
    {
        // Md5 is overwritten and IsVariable forced true. FamilyId is replaced only when the match
        // carries one; otherwise the existing value is kept.
        font.Md5 = match.Md5;
        font.IsVariable = true;
        if (!string.IsNullOrEmpty(match.FamilyId))
            font.FamilyId = match.FamilyId;

        var documentPsName = font.PostScriptName ?? string.Empty;
        // A document PS name missing from the hit's PS list is only logged. The root VF MD5 is
        // still assigned, and an empty PS list skips the check.
        if (match.FontPsNames.Count > 0 &&
            !string.IsNullOrEmpty(documentPsName) &&
            !match.FontPsNames.Any(ps => string.Equals(ps, documentPsName, StringComparison.OrdinalIgnoreCase)))
        {
            Logger.Debug("[{0}] Document PS '{1}' not in Discovery hit PS list [{2}] — using root VF MD5={3}",
                logPrefix,
                documentPsName,
                string.Join(", ", match.FontPsNames),
                match.Md5);
        }

        Logger.Info("[{0}] Assigned MD5={1}, familyId={2} for '{3}' (family='{4}', text_match={5})",
            logPrefix, match.Md5, match.FamilyId,
            font.OriginalPsName ?? font.PostScriptName, match.FamilyName ?? "(null)", match.TextMatch);
    }

    /// <summary>
    /// Stage 2 variable-font detection for one PostScript name: RegEx pattern match on PS or XMP filename.
    /// </summary>
    private void MarkVariableIfPsOrXmpIndicates(InternalFontData font)
    {
        // This only ever sets IsVariable to true; an existing true is never cleared.
        if (font.IsVariable)
            return;

        var nameToCheck = font.OriginalPsName ?? font.PostScriptName;
        var variableParse = _variableFontDetector.TryParseVariableInstance(nameToCheck);

        // The PS-name parse is tried first. The XMP filename is consulted only when the name does
        // not parse as a variable instance.
        if (variableParse != null)
        {
            font.IsVariable = true;
            return;
        }

        if (_variableFontDetector.IsVariableFontByXmpFilename(font.AdobeXMPFontDataFontFileName))
            font.IsVariable = true;
    }

    /// <summary>
    /// Detect variable fonts using AdobeXMPFontDataFontFileName as a fallback (Stage 2).
    /// Runs all fonts not already marked as variable through XMP file name pattern matching.
    ///
    /// When AdobeXMPFontDataFontFileName contains patterns like "-VF.otf" or "[wght]":
    ///   IsVariable = true
    ///
    /// Example XMP filenames:
    ///   "MajorMonoDisplayVF-Regular[wght].ttf"      → IsVariable = true (has [wght])
    ///   "ANT5Color-VF.otf"                          → IsVariable = true (has -VF.)
    ///   "ANT5ColorVF-Regular.ttf"                    → IsVariable = true (has VF)
    ///
    /// Only processes fonts not already marked as IsVariable.
    /// </summary>
    private void MarkVariableFontsFromXmpFilename(Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        int xmpDetected = 0;
        int totalChecked = 0;
        int alreadyVariable = 0;
        
        // Only the PS-keyed dictionary is scanned. totalChecked includes already-variable fonts:
        // with 10 fonts, 4 already variable and 2 detected, the log shows processed=10,
        // alreadyVariable=4 and 2 detected.
        foreach (var kvp in fontsByPostScriptName)
        {
            var font = kvp.Value;
            totalChecked++;

            // Skip if already marked as variable (e.g., from catalog query)
            if (font.IsVariable)
            {
                alreadyVariable++;
                continue;
            }

            Logger.Debug("[VAR-FONT-XMP] Checking font '{0}': XmpFileName='{1}'",
                kvp.Key,
                font.AdobeXMPFontDataFontFileName ?? "(null)");

            // Check if XMP filename indicates variable font
            var isVariableFromXmp = _variableFontDetector.IsVariableFontByXmpFilename(font.AdobeXMPFontDataFontFileName);
            
            if (isVariableFromXmp)
            {
                font.IsVariable = true;
                
                Logger.Info("[VAR-FONT-XMP] Detected variable font from XMP filename: '{0}' → file: '{1}'",
                    kvp.Key,
                    font.AdobeXMPFontDataFontFileName);
                
                xmpDetected++;
            }
        }

        if (xmpDetected > 0)
        {
            Logger.Info("[VAR-FONT-XMP] Detected {0} additional variable font(s) from XMP filenames (processed={1}, alreadyVariable={2})", 
                xmpDetected, totalChecked, alreadyVariable);
        }
        else
        {
            Logger.Debug("[VAR-FONT-XMP] No additional variable fonts detected from XMP filenames (processed={0}, alreadyVariable={1})", 
                totalChecked, alreadyVariable);
        }
    }

    /// <summary>
    /// This is a shared static instance because System.Text.Json caches type metadata per options
    /// object. Null properties are omitted and enums are written as names.
    /// </summary>
    private static readonly JsonSerializerOptions _fontLogSerializerOptions = new()
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        Converters = { new JsonStringEnumConverter() }
    };

    /// <summary>
    /// Capped prefetch: concurrent MD5 + PS name requests fired simultaneously; the merge loop
    /// awaits both tasks before processing cached maps and unresolved PS fonts.
    /// </summary>
    private sealed partial record CatalogMetadataPrefetchResult(
        Task<FetchFontMetaDataByMdFivesResponse> Md5Task,
        Task<FetchFontMetaDataByPsNamesResponse> PsNameTask,
        HashSet<string> PrefetchedMd5s);
}
