/*
 * Builds a map from PostScript name to font record for one document and then narrows it to the
 * fonts a plugin reports. FetchAndParseSlugDataAsync creates the dictionary from helper-service
 * slug JSON. FetchAndMergeXmpDataAsync or FetchAndMergeBinaryDataAsync then edits that same
 * caller-owned dictionary in place. XMP only fills gaps, while the binary name list decides which
 * entries stay. FilterFontsByTotalFontsList or FilterFontsByMissingList then trims it, using the
 * optional variable-font detector to tie instance names to entries by name root. Helper-service
 * failures and JSON errors are logged rather than thrown.
 */
using System.Collections.Concurrent;
using System.Text.Json;
using Akka.Event;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Services;

/// <summary>
/// Holds no per-document state; every method works only on the dictionary passed in, so one
/// instance can serve many documents.
/// </summary>
public class FontDataService : IFontDataService
{
    private readonly IHelperServiceClient _helperServiceClient;
    private readonly ILoggingAdapter _logger;
    /// <summary>
    /// Optional; when null, root matching and dynamic missing-name reconciliation return early, and
    /// filtering falls back to exact name matching only.
    /// </summary>
    private readonly IVariableFontDetector? _variableFontDetector;

    /// <summary>
    /// Case-insensitive property matching lets JSON keys bind to model properties whatever their
    /// casing; this class only deserializes with these options.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonOptions = new()
    {
        WriteIndented = true,
        PropertyNameCaseInsensitive = true
    };

    public FontDataService(
        IHelperServiceClient helperServiceClient,
        ILoggingAdapter logger,
        IVariableFontDetector? variableFontDetector = null)
    {
        _helperServiceClient = helperServiceClient;
        _logger = logger;
        _variableFontDetector = variableFontDetector;
    }

    /// <summary>
    /// Always returns a new dictionary, empty when the request fails, returns no data, or the JSON
    /// cannot be parsed, so callers can go straight on to the merge steps.
    /// </summary>
    public async Task<Dictionary<string, InternalFontData>> FetchAndParseSlugDataAsync(string documentPath, string? correlationId)
    {
        // Built with the default comparer, so keys from slug data are case-sensitive here, unlike
        // the case-insensitive sets used by the filters below.
        var fontsByPostScriptName = new Dictionary<string, InternalFontData>();
        _logger.Info("Requesting slug data from document: {0}", documentPath);

        // The slug request is allowed 30 seconds, three times the 10 seconds given to the XMP and
        // binary requests.
        var slugResponse = await _helperServiceClient.RequestFetchSlugDataAsync(
            documentPath,
            correlationId,
            timeout: TimeSpan.FromSeconds(30));

        // A successful reply with empty data falls through both branches silently and yields an
        // empty dictionary.
        if (slugResponse.Success && !string.IsNullOrEmpty(slugResponse.SlugData))
        {
            _logger.Info("Slug data extracted successfully (length: {0} chars), CorrelationId: {CorrelationId}", slugResponse.SlugData.Length, correlationId ?? "N/A");

            if (_logger.IsDebugEnabled)
            {
                _logger.Debug("Complete slug data JSON: {0}, CorrelationId: {CorrelationId}", slugResponse.SlugData, correlationId ?? "N/A");
            }

            // A parse error is logged and swallowed, so the caller gets whatever was added before
            // the failure; with a deserialization error that is nothing.
            try
            {
                PopulateFontsFromSlugData(slugResponse.SlugData, fontsByPostScriptName);
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Failed to parse slug data from {0}, CorrelationId: {CorrelationId}", documentPath, correlationId);
            }
        }
        else if (!slugResponse.Success)
        {
            _logger.Warning("Failed to get slug data from {0}: {1}, CorrelationId: {CorrelationId}", documentPath, slugResponse.ErrorMessage, correlationId);
        }

        return fontsByPostScriptName;
    }

    /// <summary>
    /// Only fills in data: it never removes entries, and existing slug values win over XMP values.
    /// </summary>
    public async Task FetchAndMergeXmpDataAsync(string documentPath, Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        _logger.Info("Requesting XMP data for InDesign plugin from document: {0}", documentPath);
        
        var response = await _helperServiceClient.RequestReadAdobeDataAsync(
            documentPath,
            timeout: TimeSpan.FromSeconds(10));
            
        if (response.Success && !string.IsNullOrEmpty(response.Data))
        {
            _logger.Info("XMP data received (length: {0} chars)", response.Data.Length);

            if (_logger.IsDebugEnabled)
            {
                _logger.Debug("Complete XMP data JSON: {0}", response.Data);
            }
            
            try
            {
                // A JSON null yields a null list and is skipped; a malformed payload throws into
                // the catch below and stops merging at that point.
                var xmpFonts = JsonSerializer.Deserialize<List<XmpFontData>>(response.Data, _jsonOptions);
                if (xmpFonts != null)
                {
                    // Entries without a PostScript name cannot be keyed and are skipped, but the
                    // count logged below still includes them.
                    foreach (var xmpFont in xmpFonts.Where(f => !string.IsNullOrEmpty(f.PostScriptName)))
                    {
                        MergeXmpFontIntoDictionary(fontsByPostScriptName, xmpFont);
                    }
                    _logger.Info("Merged {0} fonts from XMP data", xmpFonts.Count);
                }
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Failed to parse XMP data from {0}", documentPath);
            }
        }
        else if (!response.Success)
        {
            _logger.Warning("Failed to get XMP data from {0}: {1}", documentPath, response.ErrorMessage);
        }
    }

    /// <summary>
    /// Treats the binary name list as the source of truth for which fonts the document holds: slug
    /// entries are kept only if named there, and binary-only names are added as bare records with
    /// just a PostScript name.
    /// </summary>
    public async Task FetchAndMergeBinaryDataAsync(string documentPath, Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        _logger.Info("Requesting binary data for Photoshop plugin from document: {0}", documentPath);
        
        var response = await _helperServiceClient.RequestReadBinaryDataAsync(
            documentPath,
            timeout: TimeSpan.FromSeconds(10));

        // Example: slug keys {A, B, C} and binary names [B, C, D] remove A and add D, leaving {B,
        // C, D} with B and C keeping their slug data.
        if (response.Success && response.FontNames != null && response.FontNames.Count > 0)
        {
            _logger.Info("Binary data received (font names count: {0})", response.FontNames.Count);
            
            int initialSlugCount = fontsByPostScriptName.Count;
            // Empty names are dropped, and the set also removes duplicates, so the binary count in
            // the summary log can exceed the set size.
            var binaryFontNamesSet = new HashSet<string>(response.FontNames.Where(f => !string.IsNullOrEmpty(f)), StringComparer.OrdinalIgnoreCase);
            
            _logger.Info("Filtering slug fonts to keep only those in binary response");

            // Keys to remove are collected into a list first, because removing from a dictionary
            // while enumerating its keys would throw.
            var slugFontsToRemove = fontsByPostScriptName.Keys
                .Where(psName => !binaryFontNamesSet.Contains(psName))
                .ToList();
                
            foreach (var psName in slugFontsToRemove)
            {
                fontsByPostScriptName.Remove(psName);
                _logger.Debug("   Removed font from slug (not in binary): {0}", psName);
            }
            
            // Runs after the removals, so it sees only surviving keys and adds each name that is
            // still absent.
            var fontsOnlyInBinary = binaryFontNamesSet
                .Where(fontName => !fontsByPostScriptName.ContainsKey(fontName))
                .ToList();

            foreach (var fontName in fontsOnlyInBinary)
            {
                fontsByPostScriptName[fontName] = new InternalFontData { PostScriptName = fontName };
                _logger.Debug("   Added font from binary (not in slug): {0}", fontName);
            }

            _logger.Info("Merged slug and binary data: Slug had {0} fonts, Binary had {1} fonts, Removed {2} fonts (not in binary), Added {3} fonts (only in binary), Final {4} fonts",
                initialSlugCount,
                response.FontNames.Count,
                slugFontsToRemove.Count,
                fontsOnlyInBinary.Count,
                fontsByPostScriptName.Count);

            _logger.Info("Removed fonts: [{0}]", string.Join(", ", slugFontsToRemove));
            _logger.Info("Added fonts: [{0}]", string.Join(", ", fontsOnlyInBinary));
            _logger.Info("Final fonts: [{0}]", string.Join(", ", fontsByPostScriptName.Keys));
        }
        else
        {
            // A successful reply with no names clears everything, while a failed reply keeps all
            // slug fonts unfiltered; these two cases are deliberately handled differently.
            if (response.Success && (response.FontNames == null || response.FontNames.Count == 0))
            {
                var cleared = fontsByPostScriptName.Count;
                fontsByPostScriptName.Clear();
                _logger.Info("Binary response is empty (success) - cleared {0} slug font(s); final count 0 (binary is source of truth)", cleared);
            }
            if (!response.Success)
            {
                _logger.Warning("Failed to get binary data from {0}: {1} - keeping all slug fonts (no filtering)", documentPath, response.ErrorMessage);
            }
        }
    }

    /// <summary>
    /// An empty list is a no-op with a warning rather than clearing everything. Otherwise the three
    /// steps must run in this order: survivor enrichment and missing-name filling both draw on the
    /// entries removed in the first step.
    /// </summary>
    public void FilterFontsByTotalFontsList(Dictionary<string, InternalFontData> fontsByPostScriptName, List<string> totalFonts)
    {
        if (totalFonts.Count == 0)
        {
            _logger.Warning("No total fonts provided for filtering");
            return;
        }

        _logger.Info("Filtering fonts to match TotalFonts from plugin ({0} fonts in TotalFonts)", totalFonts.Count);

        // Matching is case-insensitive, so "Foo-Bold" in the list keeps a "foo-bold" key.
        var totalFontsSet = new HashSet<string>(totalFonts, StringComparer.OrdinalIgnoreCase);
        // The removed entries are kept rather than discarded, because the next two steps copy
        // their slug data onto root-matched names.
        var removedEntries = RemoveFontsNotInTotalFonts(fontsByPostScriptName, totalFontsSet);
        EnrichUnenrichedSurvivorsFromRemovedEntries(fontsByPostScriptName, removedEntries);
        AddMissingTotalFontsEntries(fontsByPostScriptName, totalFonts, removedEntries);
    }

    /// <summary>
    /// Returns the removed records keyed case-insensitively; the caller's dictionary is left with
    /// only names found in the set.
    /// </summary>
    private Dictionary<string, InternalFontData> RemoveFontsNotInTotalFonts(Dictionary<string, InternalFontData> fontsByPostScriptName, HashSet<string> totalFontsSet)
    {
        var removedEntries = new Dictionary<string, InternalFontData>(StringComparer.OrdinalIgnoreCase);
        var fontsToRemove = fontsByPostScriptName.Keys
            .Where(psName => !totalFontsSet.Contains(psName))
            .ToList();

        foreach (var psName in fontsToRemove)
        {
            // Copied before Remove so the record can still be reached after it leaves the caller's
            // dictionary.
            removedEntries[psName] = fontsByPostScriptName[psName];
            fontsByPostScriptName.Remove(psName);
            _logger.Debug("   Removed font not in TotalFonts: {0}", psName);
        }

        _logger.Info("Filtered fonts: Removed {0} fonts, Remaining {1} fonts", fontsToRemove.Count, fontsByPostScriptName.Count);
        return removedEntries;
    }

    /// <summary>
    /// Enrich surviving fonts that lack slug data (Md5=null) by copying
    /// from removed entries with the same root but different version suffix.
    /// Surviving fonts may arrive version-stripped (e.g. Mistral-Demi)
    /// while the slug data has the full versioned name (e.g. Mistral-Demi-2_0).
    /// Root matching finds the versioned counterpart and copies its enrichment fields.
    /// Runs BEFORE AddMissingTotalFontsEntries, so enriched survivors are NOT counted as "missing".
    /// </summary>
    private void EnrichUnenrichedSurvivorsFromRemovedEntries(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        Dictionary<string, InternalFontData> removedEntries)
    {
        // With nothing removed there is no source to enrich from, so the scan is skipped.
        if (removedEntries.Count == 0) return;

        // Find surviving entries that lack slug data (Md5 is null or empty)
        var unenrichedKeys = fontsByPostScriptName
            .Where(kvp => string.IsNullOrEmpty(kvp.Value.Md5))
            .Select(kvp => kvp.Key)
            .ToList();

        // A survivor counts as unenriched when its Md5 is null or empty; XMP-only and binary-only
        // records have no Md5 and land here.
        if (unenrichedKeys.Count == 0) return;

        _logger.Info("Checking {0} unenriched surviving font(s) for root-based enrichment", unenrichedKeys.Count);

        foreach (var survivingKey in unenrichedKeys)
        {
            var enriched = TryRootMatchFromRemovedEntries(survivingKey, removedEntries);
            if (enriched is not null)
            {
                // Replaces the survivor with a clone under the same key, so the survivor's own
                // prior fields are discarded in favour of the removed entry's data.
                fontsByPostScriptName[survivingKey] = enriched;
                _logger.Info("   Root-enriched surviving '{0}' from removed entry (MD5={1})",
                    survivingKey, enriched.Md5 ?? "(null)");
            }
        }
    }

    /// <summary>
    /// Every name in totalFonts ends up as a key; names with no root match get a bare record
    /// holding only the PostScript name.
    /// </summary>
    private void AddMissingTotalFontsEntries(Dictionary<string, InternalFontData> fontsByPostScriptName, List<string> totalFonts, Dictionary<string, InternalFontData> removedEntries)
    {
        // Snapshot taken once before the loop; a name listed twice in totalFonts is written twice,
        // the second write replacing the first.
        var existingKeys = new HashSet<string>(fontsByPostScriptName.Keys, StringComparer.OrdinalIgnoreCase);
        var missingFonts = totalFonts.Where(fontName => !existingKeys.Contains(fontName)).ToList();

        if (missingFonts.Count == 0) return;

        _logger.Info("Adding {0} font(s) from TotalFonts missing in slug/xmp/binary data", missingFonts.Count);

        // The same removed entry may be cloned for several missing names, since matching does not
        // consume it.
        foreach (var fontName in missingFonts)
        {
            var enriched = TryRootMatchFromRemovedEntries(fontName, removedEntries);
            if (enriched is not null)
            {
                fontsByPostScriptName[fontName] = enriched;
                _logger.Info("   Root-matched '{0}' to removed entry — cloned enrichment data (MD5={1})",
                    fontName, enriched.Md5 ?? "(null)");
            }
            else
            {
                fontsByPostScriptName[fontName] = new InternalFontData { PostScriptName = fontName };
                _logger.Debug("   Added missing TotalFonts entry: {0}", fontName);
            }
        }
    }
    /// <summary>
    /// Tries to find enrichment data from removed entries by PS name root.
    /// For a dynamic instance like "Mistral-DemiItalic", strips the sub-family suffix to get "Mistral",
    /// then looks for a removed entry whose PS name starts with "Mistral-".
    /// If found, clones the enrichment data with the dynamic PS name as the PostScriptName.
    /// </summary>
    private InternalFontData? TryRootMatchFromRemovedEntries(string dynamicPsName, Dictionary<string, InternalFontData> removedEntries)
    {
        // Returns null without a detector, with no removed entries, or when the detector does not
        // recognise the name as a variable instance; callers then fall back to a bare record or
        // leave the entry as is.
        if (_variableFontDetector == null || removedEntries.Count == 0) return null;

        var parseResult = _variableFontDetector.TryParseVariableInstance(dynamicPsName);
        if (parseResult == null) return null;

        // The root is taken from the detector's base name, not the raw name, and compared against
        // the roots of removed keys.
        var dynamicRoot = ExtractPsNameRoot(parseResult.BasePsName);
        _logger.Debug("   Root-matching: '{0}' stripped to root '{1}'", dynamicPsName, dynamicRoot);

        InternalFontData? bestMatch = null;
        string? bestKey = null;

        // Scans all removed entries and keeps a running best, so the winner depends on the ranking
        // in IsBetterRootMatchCandidate and, for ties, on the order in which they are enumerated.
        foreach (var kvp in removedEntries)
        {
            if (IsBetterRootMatchCandidate(kvp, dynamicRoot, bestMatch, bestKey))
            {
                bestMatch = kvp.Value;
                bestKey = kvp.Key;
            }
        }

        // No removed key shares the root, so the caller decides the fallback.
        if (bestMatch == null) return null;

        return CloneFontDataForDynamicName(bestMatch, dynamicPsName);
    }

    /// <summary>
    /// Extracts the root PS name by stripping everything from the last hyphen.
    /// "Mistral-Regular-2_0" -> "Mistral-Regular", "Mistral-Demi-2_0" -> "Mistral-Demi",
    /// "SubFamilyName-2" -> "SubFamilyName", "ColfaxAI-Regular" -> "ColfaxAI"
    /// </summary>
    public static string ExtractPsNameRoot(string? psName)
    {
        // Null and empty both map to an empty root, which matches only another empty root.
        if (string.IsNullOrEmpty(psName)) return string.Empty;

        var lastHyphen = psName.LastIndexOf('-');
        // With no hyphen, or only a leading one at index 0, the name is returned whole, e.g.
        // "Mistral" and "-Bold" stay unchanged.
        if (lastHyphen <= 0) return psName;

        // Strip the last hyphen-separated segment: "Mistral-Regular-2_0" -> "Mistral-Regular"
        return psName[..lastHyphen];
    }

    /// <summary>
    /// Creates a copy of the source InternalFontData with a new PS name.
    /// Used when root-matching a dynamic PS name to a non-variable sibling's enrichment data.
    /// </summary>
    private static InternalFontData CloneFontDataForDynamicName(InternalFontData source, string dynamicPsName)
    {
        // Scalar and string fields are assigned across, and Accesses is copied into a new list so
        // edits to the clone's list do not reach the source; other reference-typed values are
        // assigned, not cloned, and any property not listed keeps its default.
        return new InternalFontData
        {
            PostScriptName = dynamicPsName,
            OriginalPsName = source.PostScriptName, // The source PS name becomes the "original"
            Family = source.Family,
            Face = source.Face,
            FontKind = source.FontKind,
            Foundry = source.Foundry,
            Version = source.Version,
            Checksum = source.Checksum,
            Kind = source.Kind,
            FontSenseId = source.FontSenseId,
            OutlineFileSize = source.OutlineFileSize,
            OutlineFileName = source.OutlineFileName,
            Md5 = source.Md5,
            ProjectId = source.ProjectId,
            FontType = source.FontType,
            ExpiryDate = source.ExpiryDate,
            Source = source.Source,
            FamilyId = source.FamilyId,
            StyleId = source.StyleId,
            Accesses = source.Accesses?.ToList(),  // copy access entitlements
            AdobeXMPFontDataComposite = source.AdobeXMPFontDataComposite,
            AdobeXMPFontDataFace = source.AdobeXMPFontDataFace,
            AdobeXMPFontDataFamily = source.AdobeXMPFontDataFamily,
            AdobeXMPFontDataType = source.AdobeXMPFontDataType,
            AdobeXMPFontDataVersionString = source.AdobeXMPFontDataVersionString,
            AdobeXMPFontDataFontFileName = source.AdobeXMPFontDataFontFileName,
            MetadataFontName = source.MetadataFontName,
            IsVariable = true, // This IS a variable font instance
            IsUnavailable = source.IsUnavailable,
            IsAccessRequested = source.IsAccessRequested,
            Is3pf = source.Is3pf,
            CustomerId = source.CustomerId,
            PimId = source.PimId,
            GlyphCount = source.GlyphCount,
            Variety = source.Variety,
            UpgradeNote = source.UpgradeNote,
            MaterialNumber = source.MaterialNumber,
            Channel = source.Channel,
            ActivationStateFromGraph = source.ActivationStateFromGraph,
            TypographicSubFamilyName = source.TypographicSubFamilyName,
            TypographyFamilyName = source.TypographyFamilyName,
            VariationIdentifier = source.VariationIdentifier,
            VersionSequence = source.VersionSequence,
            ActivationType = source.ActivationType,
            FontFilePath = source.FontFilePath,
            ActivationScope = source.ActivationScope,
            ActivationId = source.ActivationId
        };
    }

    /// <summary>
    /// Keeps only names listed as missing; an empty list is a no-op with a warning. Reconciliation
    /// runs first so that variable-instance names can mark a stored canonical key as one to keep.
    /// </summary>
    public void FilterFontsByMissingList(Dictionary<string, InternalFontData> fontsByPostScriptName, List<string> missingFontNames)
    {
        if (missingFontNames.Count == 0)
        {
            _logger.Warning("No missing fonts provided for filtering");
            return;
        }

        _logger.Info("Filtering fonts to match missing fonts from plugin ({0} fonts in MissingFonts)", missingFontNames.Count);

        var missingFontsSet = new HashSet<string>(missingFontNames, StringComparer.OrdinalIgnoreCase);
        // Mutates the local set by adding canonical keys, which is what lets those entries survive
        // the removal pass below.
        ReconcileDynamicMissingFontNames(fontsByPostScriptName, missingFontsSet);

        // Example: keys {Foo-Bold, Bar-Regular} and missing [Foo-Light], where the detector's base
        // name for Foo-Light has root "Foo": reconciliation adds Foo-Bold to the set, so Foo-Bold
        // stays and Bar-Regular is removed.
        var fontsToRemove = fontsByPostScriptName.Keys
            .Where(psName => !missingFontsSet.Contains(psName))
            .ToList();

        foreach (var psName in fontsToRemove)
        {
            fontsByPostScriptName.Remove(psName);
            _logger.Debug("   Removed font not in MissingFonts: {0}", psName);
        }

        _logger.Info("Filtered by MissingFonts: Removed {0} fonts, Remaining {1} fonts", fontsToRemove.Count, fontsByPostScriptName.Count);
    }

    /// <summary>
    /// Only missing names with no exact key are tried; names already present need no root matching.
    /// </summary>
    private void ReconcileDynamicMissingFontNames(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        HashSet<string> missingFontsSet)
    {
        if (_variableFontDetector == null)
            return;

        // Materialised into a list because the loop below adds to missingFontsSet, which this
        // query reads from.
        var unmatchedMissingNames = missingFontsSet
            .Where(m => !fontsByPostScriptName.ContainsKey(m))
            .ToList();

        if (unmatchedMissingNames.Count == 0)
            return;

        // Because each claimed canonical key joins the set, and FindCanonicalKeyForMissingRoot
        // skips keys in the set, two missing names cannot claim the same key.
        foreach (var missingName in unmatchedMissingNames)
        {
            TryReconcileSingleDynamicMissingName(missingName, fontsByPostScriptName, missingFontsSet);
        }
    }

    /// <summary>
    /// On a match the stored record is changed in place and keeps its canonical key; the dynamic
    /// name is recorded only in OriginalPsName.
    /// </summary>
    private void TryReconcileSingleDynamicMissingName(
        string missingName,
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        HashSet<string> missingFontsSet)
    {
        // The null-forgiving operator relies on ReconcileDynamicMissingFontNames returning early
        // when no detector is set.
        var parseResult = _variableFontDetector!.TryParseVariableInstance(missingName);
        if (parseResult == null)
            return;

        var missingRoot = ExtractPsNameRoot(parseResult.BasePsName);
        var canonicalKey = FindCanonicalKeyForMissingRoot(missingRoot, fontsByPostScriptName, missingFontsSet);

        if (canonicalKey == null)
            return;

        // Adding the key both keeps the entry through filtering and takes it out of the candidates
        // for later missing names.
        missingFontsSet.Add(canonicalKey);
        // Guards against a null value stored under the key; the key is still added to the set in
        // that case, so the entry is kept.
        if (fontsByPostScriptName.TryGetValue(canonicalKey, out var canonicalFont) && canonicalFont != null)
        {
            canonicalFont.OriginalPsName = missingName;
            canonicalFont.IsVariable = true;
        }

        _logger.Info(
            "   [VAR-FONT-MISSING-RECONCILE] Dynamic missing '{0}' (root: '{1}') matched canonical key '{2}'",
            missingName,
            missingRoot,
            canonicalKey);
    }

    /// <summary>
    /// Returns the first key, in dictionary enumeration order, whose root equals the missing root
    /// case-insensitively and which is not already in the set.
    /// </summary>
    private static string? FindCanonicalKeyForMissingRoot(
        string missingRoot,
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        HashSet<string> missingFontsSet)
    {
        // Keys already in the set are skipped, since those are either exact matches or claimed by
        // an earlier missing name.
        foreach (var key in fontsByPostScriptName.Keys)
        {
            if (missingFontsSet.Contains(key))
                continue;
            var keyRoot = ExtractPsNameRoot(key);
            if (string.Equals(missingRoot, keyRoot, StringComparison.OrdinalIgnoreCase))
            {
                return key;
            }
        }

        return null;
    }

    /// <summary>Slug without style_id cannot represent a single variation; clear Is3pf so Adobe XMP dedupe can merge primary + 3PF rows.</summary>
    private static void ApplySlugVariationIdentityRules(InternalFontData font)
    {
        // A style id means the slug row identifies one variation, so Is3pf is left as delivered.
        if (!string.IsNullOrEmpty(font.StyleId))
        {
            font.SlugIncludesStyleId = true;
            return;
        }

        // Only reached when StyleId is null or empty.
        font.Is3pf = null;
    }

    /// <summary>
    /// Duplicate PostScript names in the JSON overwrite each other, so the last row wins; rows
    /// without a name are dropped before the identity rules run.
    /// </summary>
    private void PopulateFontsFromSlugData(string slugData, Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        // Throws on malformed JSON; the caller catches that, so the dictionary is left empty
        // because nothing is added before deserialization finishes.
        var fonts = JsonSerializer.Deserialize<List<InternalFontData>>(slugData, _jsonOptions);
        if (fonts == null)
        {
            return;
        }

        foreach (var font in fonts)
        {
            var psName = font.PostScriptName;
            if (!string.IsNullOrEmpty(psName))
            {
                ApplySlugVariationIdentityRules(font);
                // The count logged after the loop is the dictionary size, which drops below the
                // row count when names repeat or are empty.
                fontsByPostScriptName[psName] = font;
            }
        }
        
        _logger.Info("Parsed {0} fonts from slug data", fontsByPostScriptName.Count);
    }

    /// <summary>
    /// Lookup uses the dictionary's own comparer, which for the slug-created dictionary is
    /// case-sensitive.
    /// </summary>
    private static void MergeXmpFontIntoDictionary(Dictionary<string, InternalFontData> fontsByPostScriptName, XmpFontData xmpFont)
    {
        if (fontsByPostScriptName.TryGetValue(xmpFont.PostScriptName, out var existingFont))
        {
            // The ??= assignments only fill properties that are still null, so slug values are
            // never overwritten, and empty strings from slug count as set.
            existingFont.Family ??= xmpFont.AdobeXMPFontDataFamily;
            existingFont.Face ??= xmpFont.AdobeXMPFontDataFace;
            existingFont.FontType ??= xmpFont.AdobeXMPFontDataType;
            existingFont.Version ??= xmpFont.AdobeXMPFontDataVersionString;
            existingFont.AdobeXMPFontDataFontFileName ??= xmpFont.AdobeXMPFontDataFontFileName;
        }
        else
        {
            // XMP-only fonts get a record with no Md5, which is what later marks them as
            // unenriched during TotalFonts filtering.
            fontsByPostScriptName[xmpFont.PostScriptName] = new InternalFontData
            {
                PostScriptName = xmpFont.PostScriptName,
                Family = xmpFont.AdobeXMPFontDataFamily,
                Face = xmpFont.AdobeXMPFontDataFace,
                FontType = xmpFont.AdobeXMPFontDataType,
                Version = xmpFont.AdobeXMPFontDataVersionString,
                AdobeXMPFontDataFontFileName = xmpFont.AdobeXMPFontDataFontFileName
            };
        }
    }
    /// <summary>
    /// Ranking used by TryRootMatchFromRemovedEntries: the root must match, a record with Md5 beats
    /// one without, and among equals a "-Regular" key replaces a non-Regular best. Anything else
    /// keeps the current best.
    /// </summary>
    private static bool IsBetterRootMatchCandidate(
        KeyValuePair<string, InternalFontData> candidate,
        string dynamicRoot,
        InternalFontData? bestMatch,
        string? bestKey)
    {
        // Root must match (case-insensitive)
        var candidateRoot = ExtractPsNameRoot(candidate.Key);
        if (!string.Equals(candidateRoot, dynamicRoot, StringComparison.OrdinalIgnoreCase))
            return false;

        // First match always wins
        if (bestMatch == null) return true;

        // Prefer the candidate that HAS slug data (Md5 != null) over one that doesn't
        var candidateHasMd5 = !string.IsNullOrEmpty(candidate.Value.Md5);
        var bestHasMd5 = !string.IsNullOrEmpty(bestMatch.Md5);

        // Example with root "Foo": "Foo-Bold" with Md5 beats "Foo-Regular" without Md5 whichever
        // comes first, since Md5 is checked before the Regular preference.
        if (candidateHasMd5 && !bestHasMd5) return true;
        // When both have Md5 or both lack it, only a Regular candidate replacing a non-Regular
        // best wins; two non-Regular keys leave the earlier one in place.
        if (candidateHasMd5 == bestHasMd5)
        {
            // Prefer "Regular" sibling
            if (candidate.Key.EndsWith("-Regular", StringComparison.OrdinalIgnoreCase) &&
                !(bestKey ?? "").EndsWith("-Regular", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }
}
