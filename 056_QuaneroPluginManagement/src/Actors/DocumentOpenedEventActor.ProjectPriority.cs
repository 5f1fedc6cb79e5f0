/*
 * Resolves the fonts of an opened document against the project's font variations, applies the
 * plugin's variable-font report, and gathers PostScript names to exclude.
 * ApplyProjectFontPriorityAsync runs each font through the resolver: matches rewrite the font's
 * MD5, style and project id and copy them onto the same-named entry of the plugin font map.
 * PostScript-name conflicts are removed from the by-name map and turned into one entry per
 * variation, enriched from cached metadata or EnrichByMd5Async, grouped by name and merged.
 * Variable flags come from plugin entries, then spread to fonts sharing a name root and to
 * unavailable items. State lives in actor fields, with several sets created lazily here.
 */
using Akka.Actor;
using Akka.Dispatch;
using Akka.Event;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.PluginManagement.Contracts;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Contracts.Constants;
using Quanero.PluginManagement.Helpers;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Services;
using Quanero.Shareable.Contracts;
using Quanero.Shareable.Actors;
using Quanero.Audit.Contracts.Models;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.GraphQLClient.Contracts.Models;
using System.Collections.Concurrent;
using System.Text.Json;


namespace Quanero.PluginManagement.Actors;

public partial class DocumentOpenedEventActor : PluginEventActorBase, IWithUnboundedStash
{
    private async Task ApplyProjectFontPriorityAsync(
        Dictionary<string, InternalFontData> allFontsForPlugin,
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        // Without loaded project variations there is nothing to resolve against, so the fonts and
        // the tracking sets are left unchanged.
        if (_projectVariationsByPsName == null) return;

        // Full access needs a non-empty AccessIds array whose mapped values include
        // AccessFullAccess; missing project details or an empty array give false, which routes
        // every match and conflict to the view-only paths.
        var hasProjectFullAccess = _pendingProjectDetails?.AccessIds != null
            && _pendingProjectDetails.AccessIds.Length > 0
            && Quanero.PluginManagement.Helpers.AccessIdMapper.MapAccessIds(_pendingProjectDetails.AccessIds).Contains(AccessFullAccess);

        Logger.Info("[PROJECT-FIRST] Project access check: hasFullAccess={0}, AccessIds={1}",
            hasProjectFullAccess, _pendingProjectDetails?.AccessIds?.Length ?? 0);

        // The three sets are created only when absent and are never cleared here, so names and
        // MD5s from earlier calls stay in them.
        _projectResolvedPsNames ??= new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        _projectConflictPsNames ??= new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        _projectResolvedMd5s ??= new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // Starts empty on each call and is filled only inside
        // EnrichAndBuildProjectConflictGroupsAsync.
        var projectConflictGroups = new List<PsConflictGroup>();
        var conflictVariationFonts = new List<InternalFontData>();

        // Enumerates a snapshot because HandleProjectPsConflict removes keys from
        // fontsByPostScriptName during the loop; enumerating the live dictionary would throw once
        // it was modified.
        foreach (var kvp in fontsByPostScriptName.ToList())
        {
            var font = kvp.Value;
            var resolution = _projectFontResolver.Resolve(font, _projectVariationsByPsName);

            // NoProjectMatch leaves the font as it is; an outcome not listed here also falls
            // through without any change.
            switch (resolution.Outcome)
            {
                case ProjectFontResolutionOutcome.MatchFound:
                case ProjectFontResolutionOutcome.NoConflict:
                    // MatchFound and NoConflict are handled the same way; both rely on the
                    // resolver filling MatchedVariation, which is dereferenced with the
                    // null-forgiving operator.
                    ApplyProjectMatchResolution(font, resolution, allFontsForPlugin, hasProjectFullAccess);
                    break;

                case ProjectFontResolutionOutcome.PsConflict:
                    HandleProjectPsConflict(font, kvp.Key, resolution, hasProjectFullAccess, fontsByPostScriptName, conflictVariationFonts);
                    break;

                case ProjectFontResolutionOutcome.NoProjectMatch:
                    break;
            }
        }

        // Enrichment and grouping only run when at least one conflicting variation had a non-empty
        // MD5.
        if (conflictVariationFonts.Count > 0)
        {
            await EnrichAndBuildProjectConflictGroupsAsync(conflictVariationFonts, fontsByPostScriptName, projectConflictGroups);
        }
    }

    /// <summary>
    /// Overwrites the font's identity with the matched variation and mirrors it into
    /// allFontsForPlugin. Only with full access is the font given the full-access entry and
    /// recorded in the resolved name and MD5 sets; view-only fonts keep their existing accesses.
    /// </summary>
    private void ApplyProjectMatchResolution(
        InternalFontData font,
        ProjectFontResolutionResult resolution,
        Dictionary<string, InternalFontData> allFontsForPlugin,
        bool hasProjectFullAccess)
    {
        ApplyProjectVariationToFont(font, resolution.MatchedVariation!);
        SyncProjectVariationToAllFonts(allFontsForPlugin, font);

        if (hasProjectFullAccess)
        {
            // Replaces whatever access list the font had with a single full-access entry.
            font.Accesses = [AccessFullAccess];
            // Empty names or MD5s are not recorded, so such a font is resolved but absent from the
            // tracking sets.
            if (!string.IsNullOrEmpty(font.PostScriptName)) _projectResolvedPsNames!.Add(font.PostScriptName);
            if (!string.IsNullOrEmpty(font.Md5)) _projectResolvedMd5s!.Add(font.Md5);
            Logger.Info("[PROJECT-FIRST] Resolved PsName={0} to project MD5={1} (FULL_ACCESS)",
                font.PostScriptName ?? "(null)", font.Md5 ?? "(null)");
        }
        else
        {
            Logger.Info("[PROJECT-FIRST] ViewOnly: PsName={0} resolved from project MD5={1} - will check inventory access",
                font.PostScriptName ?? "(null)", font.Md5 ?? "(null)");
        }
    }

    /// <summary>
    /// Builds one entry per variation that has an MD5, all carrying the conflicting font's
    /// PostScript name so they group together later; for example two variations where one has an
    /// empty MD5 yield one entry.
    /// </summary>
    private static List<InternalFontData> CollectConflictVariationFontData(
        InternalFontData font,
        IReadOnlyList<ProjectFontVariation> conflictVariations)
    {
        var variationFonts = new List<InternalFontData>();
        foreach (var v in conflictVariations)
        {
            if (string.IsNullOrEmpty(v.Md5)) continue;
            variationFonts.Add(new InternalFontData
            {
                PostScriptName = font.PostScriptName,
                Md5 = v.Md5,
                StyleId = v.StyleId
            });
        }
        return variationFonts;
    }

    /// <summary>
    /// The last parameter receives font entries, not bare MD5s. The name goes into the conflict set
    /// whatever the access level, and view-only conflicts are also recorded in a separate lazily
    /// created set.
    /// </summary>
    private void HandleProjectPsConflict(
        InternalFontData font,
        string key,
        ProjectFontResolutionResult resolution,
        bool hasProjectFullAccess,
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        List<InternalFontData> conflictVariationMd5s)
    {
        // A font without a PostScript name stays in the by-name map and is not treated as a
        // conflict.
        if (string.IsNullOrEmpty(font.PostScriptName)) return;

        _projectConflictPsNames!.Add(font.PostScriptName);
        // Removal uses the dictionary key rather than the font's own name, so it works even if the
        // two differ in case.
        fontsByPostScriptName.Remove(key);

        var variationFonts = CollectConflictVariationFontData(font, resolution.ConflictVariations);
        conflictVariationMd5s.AddRange(variationFonts);

        if (hasProjectFullAccess)
        {
            Logger.Info("[PROJECT-FIRST] PsName={0} has {1} project variation(s) - routing to PsConflict",
                font.PostScriptName, resolution.ConflictVariations.Count);
        }
        else
        {
            _viewOnlyConflictPsNames ??= new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            _viewOnlyConflictPsNames.Add(font.PostScriptName);
            Logger.Info("[PROJECT-FIRST] ViewOnly PsConflict: PsName={0} has {1} project variation(s) - will resolve via inventory access",
                font.PostScriptName, resolution.ConflictVariations.Count);
        }
    }

    /// <summary>
    /// Entries whose MD5 is in the cached project metadata are filled in place; the rest go to
    /// EnrichByMd5Async in a single batch. Grouping then uses the whole list, so entries that
    /// enrichment could not fill still appear.
    /// </summary>
    private async Task EnrichAndBuildProjectConflictGroupsAsync(
        List<InternalFontData> conflictVariationMd5s,
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        List<PsConflictGroup> projectConflictGroups)
    {
        var needsEnrichment = new List<InternalFontData>();
        foreach (var varFont in conflictVariationMd5s)
        {
            if (_projectMetadataByMd5 != null
                && !string.IsNullOrEmpty(varFont.Md5)
                && _projectMetadataByMd5.TryGetValue(varFont.Md5, out var meta))
            {
                EnrichFontFromMetadata(varFont, meta);
            }
            else
            {
                needsEnrichment.Add(varFont);
            }
        }

        if (needsEnrichment.Count > 0)
        {
            // The by-name map passed here has already had the conflicting names removed.
            await EnrichByMd5Async(needsEnrichment, fontsByPostScriptName);
        }

        projectConflictGroups.AddRange(BuildProjectPsConflictGroups(conflictVariationMd5s));
        // The caller passes an empty list, so only the groups built just above are merged and
        // stored.
        MergeAndStoreConflictGroups(projectConflictGroups);
    }

    private void ApplyProjectVariationToFont(InternalFontData font, ProjectFontVariation variation)
    {
        font.Md5 = variation.Md5;
        font.StyleId = variation.StyleId;
        // When there is no pending project id, the font keeps the project id it already had.
        font.ProjectId = _pendingProjectInfo?.Project?.Id ?? font.ProjectId;
    }

    private static void SyncProjectVariationToAllFonts(
        Dictionary<string, InternalFontData> allFontsForPlugin,
        InternalFontData font)
    {
        // The lookup uses the plugin map's own comparer; if no entry has that name, only the
        // resolved font itself carries the new values.
        if (string.IsNullOrEmpty(font.PostScriptName)) return;
        if (allFontsForPlugin.TryGetValue(font.PostScriptName, out var pluginFont))
        {
            pluginFont.Md5 = font.Md5;
            pluginFont.StyleId = font.StyleId;
            pluginFont.ProjectId = font.ProjectId;
        }
    }

    /// <summary>
    /// Groups entries by PostScript name ignoring case, so "Foo-Bold" and "foo-bold" form one group
    /// keyed by the first spelling seen. Every group gets the same fixed status string.
    /// </summary>
    private static List<PsConflictGroup> BuildProjectPsConflictGroups(
        List<InternalFontData> conflictVariationFonts)
    {
        var groups = new List<PsConflictGroup>();
        foreach (var group in conflictVariationFonts.Where(f => !string.IsNullOrEmpty(f.PostScriptName))
                     .GroupBy(f => f.PostScriptName!, StringComparer.OrdinalIgnoreCase))
        {
            var fontItems = group
                .Select(MessageParsingService.ConvertToFontItem)
                .ToList();

            if (fontItems.Count == 0) continue;

            groups.Add(new PsConflictGroup
            {
                PsName = group.Key,
                Status = "Vallania",
                Fonts = fontItems
            });
        }
        return groups;
    }

    /// <summary>
    /// Unions names from seven sources, ignoring case; each source that is null is skipped, and
    /// null or empty names are never added.
    /// </summary>
    private HashSet<string> BuildIncorrectProjectFontExclusions()
    {
        var exclusions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        AddMissingAccessExclusions(exclusions);
        AddFontInfoPostScriptNamesToExclusions(exclusions, _pendingDeReleaseInfo);
        AddFontInfoPostScriptNamesToExclusions(exclusions, _pendingUnAvailableInfo);
        AddPsConflictExclusions(exclusions);
        AddFontDataListExclusions(exclusions, _fontWithOnlyPsName);
        AddFontDataListExclusions(exclusions, _localActivationFailedFonts);
        AddActivationFailureExclusions(exclusions);

        return exclusions;
    }

    private void AddMissingAccessExclusions(HashSet<string> exclusions)
    {
        if (_pendingMissingAccessInfo?.Data == null) return;

        foreach (var group in _pendingMissingAccessInfo.Data)
        {
            foreach (var f in group.Fonts)
            {
                AddPostScriptNameToExclusions(exclusions, f.PostScriptName);
            }
        }
    }

    private void AddPsConflictExclusions(HashSet<string> exclusions)
    {
        // For each group with a font list, both the member fonts' names and the group's own name
        // are added; a group with a null font list contributes nothing.
        if (_pendingPsConflictsInfo?.Data == null) return;

        foreach (var group in _pendingPsConflictsInfo.Data)
        {
            if (group.Fonts != null)
            {
                foreach (var f in group.Fonts)
                {
                    AddPostScriptNameToExclusions(exclusions, f.PostScriptName);
                }

                AddPostScriptNameToExclusions(exclusions, group.PsName);
            }
        }
    }

    /// <summary>
    /// Activation state keys are compared as MD5s. For each MD5 that failed at the plugin, the
    /// first pending font with the same MD5 (ignoring case) supplies the name; with no match,
    /// nothing is added.
    /// </summary>
    private void AddActivationFailureExclusions(HashSet<string> exclusions)
    {
        if (_fontActivationStates == null || _pendingFontsByPsName == null) return;

        foreach (var kvp in _fontActivationStates)
        {
            if (kvp.Value != FontProcessingState.InstallationFailedAtPlugin) continue;

            // A linear scan of the pending fonts for every failed entry.
            var matched = _pendingFontsByPsName.Values
                .FirstOrDefault(f => string.Equals(f.Md5, kvp.Key, StringComparison.OrdinalIgnoreCase));

            AddPostScriptNameToExclusions(exclusions, matched?.PostScriptName);
        }
    }

    private static void AddFontDataListExclusions(HashSet<string> exclusions, List<InternalFontData>? fonts)
    {
        if (fonts == null) return;

        foreach (var f in fonts)
        {
            AddPostScriptNameToExclusions(exclusions, f.PostScriptName);
        }
    }

    private static void AddFontInfoPostScriptNamesToExclusions(HashSet<string> exclusions, FontInfo? fontInfo)
    {
        if (fontInfo?.Data == null) return;

        foreach (var item in fontInfo.Data)
        {
            AddPostScriptNameToExclusions(exclusions, item.PostScriptName);
        }
    }

    private static void AddPostScriptNameToExclusions(HashSet<string> exclusions, string? postScriptName)
    {
        if (!string.IsNullOrEmpty(postScriptName))
        {
            exclusions.Add(postScriptName);
        }
    }

    /// <summary>
    /// A null or empty list returns before the family-name map is replaced, so any earlier map
    /// stays. Otherwise the map is rebuilt with a case-sensitive comparer, unlike the
    /// case-insensitive sets used elsewhere here.
    /// </summary>
    private void ApplyPluginVariableFontInfo(
        List<PluginVariableFontInfo>? variableFontInfo,
        Dictionary<string, InternalFontData> allFontsForPlugin,
        Dictionary<string, InternalFontData>? missingFonts)
    {
        if (variableFontInfo == null || variableFontInfo.Count == 0)
        {
            Logger.Debug("[VAR-FONT-PLUGIN] No variableFontInfo from plugin (plugin may not support it)");
            return;
        }

        Logger.Info("[VAR-FONT-PLUGIN] Applying {0} variable font info entries from plugin SDK", variableFontInfo.Count);

        var appliedCount = 0;
        var skippedCount = 0;

        _pluginFamilyNamesByPsName = new Dictionary<string, string>(StringComparer.Ordinal);

        foreach (var info in variableFontInfo)
        {
            // Only entries that mark a font count as applied; non-variable reports that found a
            // font count in neither total.
            var (applied, skipped) = ApplyPluginVariableFontEntry(info, allFontsForPlugin, missingFonts);
            if (applied) appliedCount++;
            if (skipped) skippedCount++;
        }

        Logger.Info("[VAR-FONT-PLUGIN] Applied {0} variable font markers, skipped {1}", appliedCount, skippedCount);
    }

    private (bool applied, bool skipped) ApplyPluginVariableFontEntry(
        PluginVariableFontInfo info,
        Dictionary<string, InternalFontData> allFontsForPlugin,
        Dictionary<string, InternalFontData>? missingFonts)
    {
        // Unnamed entries are skipped before their family name can be registered.
        if (string.IsNullOrEmpty(info.PsName))
            return (false, skipped: true);

        // The family name is registered before the font lookup, so it is kept even when no font
        // matches.
        RegisterPluginFamilyName(info);

        if (!TryResolvePluginFontTargets(info, allFontsForPlugin, missingFonts, out var fontInAll, out var fontInMissing))
            return (false, skipped: true);

        if (info.IsVariable)
        {
            MarkFontAsVariable(fontInAll, fontInMissing);
            Logger.Debug("[VAR-FONT-PLUGIN] Marked '{0}' as variable (family='{1}')", info.PsName, info.FontFamilyName ?? "null");
            return (true, false);
        }

        // A non-variable report is not applied: the SDK may not have been able to confirm
        // (e.g. the font is missing from disk), so existing markers are left unchanged.
        Logger.Debug("[VAR-FONT-PLUGIN] Plugin reported '{0}' as non-variable (SDK could not confirm, e.g. missing font)", info.PsName);
        return (false, false);
    }

    private void RegisterPluginFamilyName(PluginVariableFontInfo info)
    {
        if (!string.IsNullOrEmpty(info.FontFamilyName))
        {
            _pluginFamilyNamesByPsName[info.PsName] = info.FontFamilyName;
        }
    }

    /// <summary>
    /// A hit in either map is enough. The family-key fallback is tried only when both miss, and it
    /// searches only allFontsForPlugin, so fontInMissing stays null there.
    /// </summary>
    private bool TryResolvePluginFontTargets(
        PluginVariableFontInfo info,
        Dictionary<string, InternalFontData> allFontsForPlugin,
        Dictionary<string, InternalFontData>? missingFonts,
        out InternalFontData? fontInAll,
        out InternalFontData? fontInMissing)
    {
        var foundInAll = allFontsForPlugin.TryGetValue(info.PsName, out fontInAll);
        fontInMissing = null;
        var foundInMissing = missingFonts != null && missingFonts.TryGetValue(info.PsName, out fontInMissing);

        if (foundInAll || foundInMissing)
            return true;

        return TryMatchPluginFontByFamilyKey(info, allFontsForPlugin, out fontInAll);
    }

    private bool TryMatchPluginFontByFamilyKey(
        PluginVariableFontInfo info,
        Dictionary<string, InternalFontData> allFontsForPlugin,
        out InternalFontData? fontInAll)
    {
        fontInAll = null;
        if (string.IsNullOrEmpty(info.FontFamilyName))
            return false;

        // Only spaces are removed, with case kept, so "Roboto Flex" is looked up as "RobotoFlex".
        var familyKey = info.FontFamilyName.Replace(" ", "");
        if (!allFontsForPlugin.TryGetValue(familyKey, out fontInAll) || fontInAll == null)
            return false;

        Logger.Info("[VAR-FONT-PLUGIN] PsName '{0}' matched by family key '{1}', storing as OriginalPsName", info.PsName, familyKey);
        // Keeps the reported name on the matched font; ShouldSkipCatalogPsNameEnrichment checks
        // OriginalPsName before PostScriptName.
        fontInAll.OriginalPsName = info.PsName;
        return true;
    }

    private static void MarkFontAsVariable(InternalFontData? fontInAll, InternalFontData? fontInMissing)
    {
        MarkSingleFontAsVariable(fontInAll);
        MarkSingleFontAsVariable(fontInMissing);
    }

    private static void MarkSingleFontAsVariable(InternalFontData? font)
    {
        if (font == null) return;
        font.IsVariable = true;
    }

    /// <summary>
    /// Parses OriginalPsName when set, otherwise PostScriptName, otherwise an empty string. A
    /// custom variable instance marks the font variable and skips catalog name enrichment; a failed
    /// parse returns false.
    /// </summary>
    private bool ShouldSkipCatalogPsNameEnrichment(InternalFontData font)
    {
        var psNameToCheck = font.OriginalPsName ?? font.PostScriptName ?? string.Empty;
        var parsed = _variableFontDetector.TryParseVariableInstance(psNameToCheck);
        if (parsed?.IsCustomInstance == true)
        {
            font.IsVariable = true;
            return true;
        }
        return false;
    }


    /// <summary>
    /// First collects the name roots of fonts already marked variable, then marks every unmarked
    /// font whose root is in that set.
    /// </summary>
    private void PropagateVariableFlagToSiblings(
        Dictionary<string, InternalFontData> allFontsForPlugin)
    {
        var markedFonts = allFontsForPlugin.Values
            .Where(f => f.IsVariable && !string.IsNullOrEmpty(f.PostScriptName))
            .ToList();

        // Both early returns also skip SyncVariableFlagToUnavailableFonts, so unavailable items
        // are synced only when at least one root was found.
        if (markedFonts.Count == 0) return;

        var variableRoots = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var font in markedFonts)
        {
            var root = ExtractVariableFontRoot(font.PostScriptName!);
            if (!string.IsNullOrEmpty(root))
                variableRoots.Add(root);
        }

        if (variableRoots.Count == 0) return;

        var propagatedCount = 0;
        foreach (var font in allFontsForPlugin.Values)
        {
            // Newly marked fonts add no roots, so spreading is a single pass with no chaining.
            if (font.IsVariable) continue;
            if (string.IsNullOrEmpty(font.PostScriptName)) continue;

            var fontRoot = ExtractVariableFontRoot(font.PostScriptName);
            if (!string.IsNullOrEmpty(fontRoot) && variableRoots.Contains(fontRoot))
            {
                font.IsVariable = true;
                propagatedCount++;
                Logger.Info("[VAR-FONT-PROPAGATE] Marked '{0}' as variable (root '{1}' matches confirmed variable font)",
                    font.PostScriptName, fontRoot);
            }
        }

        if (propagatedCount > 0)
        {
            Logger.Info("[VAR-FONT-PROPAGATE] Propagated isVariable to {0} sibling font(s) from {1} root(s)",
                propagatedCount, variableRoots.Count);
        }

        SyncVariableFlagToUnavailableFonts(allFontsForPlugin);
    }

    /// <summary>
    /// Only raises flags from false to true, looking up each unavailable item by its PostScript
    /// name in the plugin map; an item without a matching variable font keeps its value.
    /// </summary>
    private void SyncVariableFlagToUnavailableFonts(
        Dictionary<string, InternalFontData> allFontsForPlugin)
    {
        if (_pendingUnAvailableInfo?.Data == null || _pendingUnAvailableInfo.Data.Count == 0) return;

        var syncedCount = 0;
        foreach (var item in _pendingUnAvailableInfo.Data)
        {
            if (item.IsVariable) continue;
            var psName = item.PostScriptName;
            if (string.IsNullOrEmpty(psName)) continue;

            if (allFontsForPlugin.TryGetValue(psName, out var pluginFont) && pluginFont.IsVariable)
            {
                item.IsVariable = true;
                syncedCount++;
            }
        }

        if (syncedCount > 0)
        {
            Logger.Info("[VAR-FONT-SYNC] Synced isVariable=true to {0} unavailable font item(s)", syncedCount);
        }
    }

    /// <summary>
    /// Ref is the object's identity hash, so log lines from different stages can show whether the
    /// same instance was logged even when names match.
    /// </summary>
    private void LogFontDisplayMetadata(string stage, InternalFontData font)
    {
        Logger.Info(
            $"[VAR-FONT-DISPLAY-META] {stage} PsName='{font.PostScriptName ?? "(null)"}' " +
            $"MD5='{font.Md5 ?? "(null)"}' Version='{font.Version ?? "(null)"}' " +
            $"FontType='{font.FontType ?? "(null)"}' FontSenseId='{font.FontSenseId ?? "(null)"}' " +
            $"Ref={System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(font)}");
    }

    /// <summary>
    /// Fills the target's unset catalog metadata fields from the donor. Version (when the donor
    /// has one) and IsUnavailable are always taken from the donor; Accesses and IsAccessRequested
    /// are only filled when the donor has accesses. OriginalPsName is not copied.
    /// </summary>
    private static void ApplyRescuedCatalogMetadataFromDonor(InternalFontData target, InternalFontData donor)
    {
        target.Family ??= donor.Family;
        target.FontSenseId ??= donor.FontSenseId;
        target.FontType ??= donor.FontType;
        target.Foundry ??= donor.Foundry;
        target.FamilyId ??= donor.FamilyId;
        target.StyleId ??= donor.StyleId;
        if (!string.IsNullOrEmpty(donor.Version)) target.Version = donor.Version;

        target.OutlineFileName ??= donor.OutlineFileName;
        target.MetadataFontName ??= donor.MetadataFontName;
        target.ExpiryDate ??= donor.ExpiryDate;
        target.Source ??= donor.Source;

        target.IsUnavailable = donor.IsUnavailable;
        target.PimId ??= donor.PimId;
        target.GlyphCount ??= donor.GlyphCount;
        target.Variety ??= donor.Variety;
        target.UpgradeNote ??= donor.UpgradeNote;
        target.MaterialNumber ??= donor.MaterialNumber;
        target.Channel ??= donor.Channel;

        // Like the fields above, this is taken from the donor only when the target's value is
        // null.
        target.ActivationStateFromGraph ??= donor.ActivationStateFromGraph;

        target.TypographicSubFamilyName ??= donor.TypographicSubFamilyName;
        target.TypographyFamilyName ??= donor.TypographyFamilyName;
        target.VariationIdentifier ??= donor.VariationIdentifier;

        target.VersionSequence ??= donor.VersionSequence;
        if (donor.Accesses != null && donor.Accesses.Count > 0)
        {
            // A target that already has accesses keeps them; otherwise it gets its own copy of the
            // donor's list rather than sharing it.
            target.Accesses ??= donor.Accesses.ToList();
            target.IsAccessRequested |= donor.IsAccessRequested; // InternalFontData.IsAccessRequested is a plain bool: only an unset (false) flag takes the donor value
        }
        target.Is3pf ??= donor.Is3pf;
    }
}
