using System;
using System.Collections.Generic;
using System.Linq;
using Akka.Actor;
using Akka.Event;
using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Audit.Contracts.Models;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Services;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.PluginManagement.Contracts.Helpers;
using Quanero.Database.Contracts.Enums;

namespace Quanero.PluginManagement.Actors
{
    public partial class DocumentOpenedEventActor : PluginEventActorBase
    {
        #region Font Type Matching Methods

        /// <summary>
        /// Apply font type matching to filter fonts with type conflicts
        /// </summary>
        /// <param name="fontsByPostScriptName">Original fonts to process</param>
        /// <param name="allActivationRecords">All activation records for PS conflict detection</param>
        /// <returns>Updated font collection (unchanged if no matching issues)</returns>
        private Dictionary<string, InternalFontData> ApplyFontTypeMatching(
            Dictionary<string, InternalFontData> fontsByPostScriptName,
            Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
        {
            try
            {
                // A null map becomes empty so the activated-sibling lookup always gets a
                // dictionary.
                allActivationRecords ??= new Dictionary<string, IList<FontActivationRecord>>();
                Logger.Info("[TYPE-MATCHING] Starting font type matching for {0} fonts", fontsByPostScriptName.Count);

                // Check if we have metadata variations available for type matching
                if (_allMetadataVariations == null || _allMetadataVariations.Count == 0)
                {
                    Logger.Info("[TYPE-MATCHING] No metadata variations available, skipping type matching");
                    // This returns the caller's own dictionary instance, so no filtering has
                    // happened.
                    return fontsByPostScriptName;
                }

                LogTypeMatchingDiagnostics(fontsByPostScriptName);

                // Only Kept, NoXmp, ExactMatch and ActivatedSibling fonts land here. Conflict,
                // de-release and mismatch fonts leave the activation set and reach the user only
                // through the pending infos merged below.
                var resultFonts = new Dictionary<string, InternalFontData>();
                var typeConflictGroups = new List<PsConflictGroup>();
                var unavailableFonts = new List<InternalFontData>();
                var dereleaseFonts = new List<InternalFontData>();
                var resolvedPsNames = new HashSet<string>();
                int processedCount = 0;
                int typeMatchedCount = 0;
                int conflictCount = 0;
                int mismatchCount = 0;
                int dereleaseCount = 0;
                int noXmpCount = 0;

                foreach (var kvp in fontsByPostScriptName)
                {
                    processedCount++;
                    var font = kvp.Value;

                    // processedCount is 1-based and used only to number log lines.
                    var outcome = ClassifySingleFontByType(kvp, processedCount, allActivationRecords);

                    switch (outcome.Outcome)
                    {
                        case TypeMatchOutcome.Kept:
                            // The result keeps the caller's key, which is not read from
                            // PostScriptName.
                            resultFonts[kvp.Key] = font;
                            break;

                        case TypeMatchOutcome.NoXmp:
                            resultFonts[kvp.Key] = font;
                            noXmpCount++;
                            break;

                        case TypeMatchOutcome.ExactMatch:
                            resultFonts[kvp.Key] = font;
                            typeMatchedCount++;
                            // Only exact matches leave PsName conflict detection.
                            // Activated-sibling matches are added to that set instead, since the
                            // removal below is limited to this set.
                            resolvedPsNames.Add(font.PostScriptName);
                            break;

                        case TypeMatchOutcome.ActivatedSiblingMatch:
                            resultFonts[kvp.Key] = font;
                            typeMatchedCount++;
                            // This adds to the conflict set immediately, while resolved names are
                            // removed only after the loop. The removal touches only names
                            // collected as exact matches.
                            EnsurePsNameConflictCandidateForActivatedSibling(font.PostScriptName);
                            break;

                        case TypeMatchOutcome.TypeConflict:
                            // The font itself is not forwarded. It returns only as one entry of
                            // the conflict group built from metadata.
                            typeConflictGroups.Add(outcome.ConflictGroup);
                            conflictCount++;
                            break;

                        case TypeMatchOutcome.TypeMatchedRouteToDeRelease:
                            dereleaseFonts.Add(font);
                            dereleaseCount++;
                            break;

                        case TypeMatchOutcome.TypeMismatch:
                            if (_allMetadataVariations.TryGetValue(font.PostScriptName, out var variations) &&
                                variations != null &&
                                variations.Count > 0)
                            {
                                // No variation matched the XMP type here, so the first row's
                                // format is taken as it stands. It is written onto the font before
                                // conversion, so the unavailable entry shows the metadata format
                                // rather than the XMP one.
                                string correctType = variations[0].FontFormat;
                                Logger.Info("[TYPE-MATCHING] Updating FontType for unavailable font: PsName={0}, XmpType='{1}' → MetadataFormat='{2}'",
                                    font.PostScriptName, font.FontType, correctType);
                                font.FontType = correctType;
                            }

                            unavailableFonts.Add(font);
                            mismatchCount++;
                            break;
                    }
                }

                // Side effects are deferred until every font is classified. If classification
                // throws, no pending info has been touched and the catch returns the original
                // input.
                CommitTypeMatchingSideEffects(typeConflictGroups, unavailableFonts, dereleaseFonts, resolvedPsNames);

                Logger.Info("[TYPE-MATCHING] Completed - Processed: {0}, Matches: {1}, Conflicts: {2}, Mismatches: {3}, DeReleased: {4}, No XMP: {5}",
                    processedCount, typeMatchedCount, conflictCount, mismatchCount, dereleaseCount, noXmpCount);

                Logger.Info("[TYPE-MATCHING] Completed - Processed: {0}, Matches: {1}, Conflicts: {2}, Mismatches: {3}, DeReleased: {4}, No XMP: {5}",
                    processedCount, typeMatchedCount, conflictCount, mismatchCount, dereleaseCount, noXmpCount);

                return resultFonts;
            }
            catch (Exception ex)
            {
                // Any failure falls back to the unfiltered input, so type matching never stops the
                // document-open flow.
                Logger.Error(ex, "[TYPE-MATCHING] Error in ApplyFontTypeMatching, continuing with original fonts");
                return fontsByPostScriptName;
            }
        }

        // Logs the metadata variations loaded from DB alongside the eligible PsNames and their XMP fields,
        // so operators can correlate DB row contents with XMP values when diagnosing missed/mismatched matches.
        private void LogTypeMatchingDiagnostics(Dictionary<string, InternalFontData> fontsByPostScriptName)
        {
            Logger.Info("[TYPE-MATCHING] All metadata variations: {0}", _allMetadataVariations.Count);
            foreach (var kvp in _allMetadataVariations)
            {
                Logger.Info("[TYPE-MATCHING] Variation: {0}, Count: {1}", kvp.Key, kvp.Value.Count);
                foreach (var md in kvp.Value)
                {
                    Logger.Info("[TYPE-MATCHING] FontMetaData: {0}, FontFormat: {1}, FontMd5: {2}, FontSenseId: {3}",
                        md.FontName, md.FontFormat, md.FontMd5, md.FontSenseId);
                }
            }

            Logger.Info("[TYPE-MATCHING] Fonts by postscript name (eligible for activation): {0}", fontsByPostScriptName.Count);
            foreach (var font in fontsByPostScriptName.Values)
            {
                Logger.Info("[TYPE-MATCHING] PostScriptName={0}, Source={1}, Md5={2}, Family={3}, FontType={4}",
                    font.PostScriptName ?? "(null)", font.Source ?? "(null)", font.Md5 ?? "(null)",
                    font.Family ?? "(null)", font.FontType ?? "(null)");
            }
        }

        // Flushes side effects that the per-font classification deferred to after the loop:
        // merge PS conflicts, merge unavailable fonts, route de-released, and clean resolved PsNames
        // out of the conflict detection set (since they're now either flowing through or handled).
        private void CommitTypeMatchingSideEffects(
            List<PsConflictGroup> typeConflictGroups,
            List<InternalFontData> unavailableFonts,
            List<InternalFontData> dereleaseFonts,
            HashSet<string> resolvedPsNames)
        {
            if (typeConflictGroups.Count > 0)
                MergePendingPsConflicts(typeConflictGroups);

            if (unavailableFonts.Count > 0)
                MergePendingUnavailableFonts(unavailableFonts);

            if (dereleaseFonts.Count > 0)
                MergePendingDeReleaseFonts(dereleaseFonts);

            // The set may never have been created upstream, and then there is nothing to remove
            // from.
            if (resolvedPsNames.Count > 0 && _psNameConflictPsNames != null)
            {
                _psNameConflictPsNames.ExceptWith(resolvedPsNames);
                Logger.Info("[TYPE-MATCHING] Removed {0} resolved PsNames from conflict detection: [{1}]",
                    resolvedPsNames.Count, string.Join(", ", resolvedPsNames));
            }
        }

        // Classifies a single PS-name font entry into one of:
        //   Kept              -> missing PsName or no variations (forwarded unchanged, no XMP gate applied)
        //   NoXmp             -> no FontType field              (forwarded unchanged, defer to PS-only logic)
        //   ExactMatch        -> single non-expired/non-unavail (apply metadata via ApplyExactTypeMatchedVariation)
        //   ActivatedSibling  -> multiple, one already activated (apply via ApplyActivatedSiblingTypeMatch)
        //   TypeConflict      -> multiple non-expired matches   (build conflict group for PS modal)
        //   TypeMatchedRouteToDeRelease -> matches exist but all expired/unavailable
        //   TypeMismatch      -> no matches at all              (route to Unavailable, take metadata FontType)
#if DUPLICATE_NESTED_TYPES // built once: TypeMatchResult in DocumentOpenedEventActor.NestedTypes.cs, TypeMatchOutcome in DocumentOpenedEventActor.EnumsAndProcessing.cs
        private sealed record TypeMatchResult(TypeMatchOutcome Outcome, PsConflictGroup ConflictGroup);
        private enum TypeMatchOutcome
        {
            Kept,
            NoXmp,
            ExactMatch,
            ActivatedSiblingMatch,
            TypeConflict,
            TypeMatchedRouteToDeRelease,
            TypeMismatch
        }
#endif

        private TypeMatchResult ClassifySingleFontByType(
            KeyValuePair<string, InternalFontData> kvp,
            int processedCount,
            Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
        {
            var font = kvp.Value;

            // Skip fonts without PostScript name
            if (string.IsNullOrEmpty(font.PostScriptName))
            {
                Logger.Info("[TYPE-MATCHING] Font {0}: Missing PostScript name - keeping font", processedCount);
                return new TypeMatchResult(TypeMatchOutcome.Kept, null);
            }

            // For the new design: font type is received in FontType field (not Family or Face)
            var xmpFontType = font.FontType ?? string.Empty;
            // A null FontType is normalised as an empty string and so ends up as NoXmp below.
            var normalizedXmpType = NormalizeFontType(xmpFontType);

            Logger.Info("[TYPE-MATCHING] Processing font {0}: PsName={1}, XmpType='{2}', NormalizedXmpType='{3}'",
                processedCount, font.PostScriptName, xmpFontType, normalizedXmpType);

            Logger.Info("[TYPE-MATCHING] Complete font data: PostScriptName={0}, Family={1}, Face={2}, FontType={3}, MD5={4}, FontSenseId={5}",
                font.PostScriptName ?? "null",
                font.Family ?? "null",
                font.Face ?? "null",
                font.FontType ?? "null",
                font.Md5 ?? "null",
                font.FontSenseId ?? "null");

            Logger.Info("[TYPE-MATCHING] XMP type from FontType field: {0} (normalized: {1})",
                font.FontType ?? "null", normalizedXmpType);

            // Check if font needs type matching - only when font type data is available
            if (string.IsNullOrEmpty(normalizedXmpType))
            {
                // This is checked before the variation lookup, so a font without XMP type data is
                // never classed as a mismatch or conflict.
                Logger.Info("[TYPE-MATCHING] No XMP type data - keeping font for existing PS conflict logic");
                return new TypeMatchResult(TypeMatchOutcome.NoXmp, null);
            }

            // A missing key or an empty list gives Kept, not TypeMismatch. Mismatch needs
            // variations to exist with none matching the XMP type.
            if (!_allMetadataVariations.TryGetValue(font.PostScriptName, out var allVariationsForThisFont) || allVariationsForThisFont?.Count == 0)
            {
                Logger.Info("[TYPE-MATCHING] No metadata variations found - keeping font");
                return new TypeMatchResult(TypeMatchOutcome.Kept, null);
            }

            Logger.Info("[TYPE-MATCHING] XMP vs Metadata comparison for PsName: {0}",
                font.PostScriptName ?? "null");

            Logger.Info("[TYPE-MATCHING] XMP Type: '{0}' → Normalized: '{1}'",
                xmpFontType, normalizedXmpType);

            Logger.Info("[TYPE-MATCHING] XMP vs Metadata comparison for PsName: {0}",
                font.PostScriptName ?? "null");

            // This loop only logs. Classification below re-filters the same list.
            for (int i = 0; i < allVariationsForThisFont.Count; i++)
            {
                var variation = allVariationsForThisFont[i];
                Logger.Info("[TYPE-MATCHING] Variation {0}: FontFormat='{1}' → Normalized='{2}', Expired={3}, Unavailable={4}, MD5={5}",
                    i + 1,
                    variation.FontFormat ?? "null",
                    NormalizeFontType(variation.FontFormat),
                    FontExpiryHelper.IsExpired(variation.ExpiryDate),
                    variation.IsUnavailable,
                    variation.FontMd5);
            }

            // Find all variations that match the XMP type.
            var typeMatchingVariations = allVariationsForThisFont?
                .Where(v => v != null && !string.IsNullOrEmpty(v.FontFormat) &&
                           NormalizeFontType(v.FontFormat).Equals(normalizedXmpType, StringComparison.OrdinalIgnoreCase))
                .ToList() ?? new List<FontMetaData>();

            // Partition: identify variations available (not unavailable) and their non-expired subset.
            var usableTypeMatchingVariations = typeMatchingVariations.Where(v => !v.IsUnavailable).ToList();
            // The sets nest: non-expired ⊆ usable ⊆ type-matching. An unavailable variation counts
            // in neither subset even if it is not expired.
            var nonExpiredTypeMatchingVariations = usableTypeMatchingVariations.Where(v => !FontExpiryHelper.IsExpired(v.ExpiryDate)).ToList();

            Logger.Info("[TYPE-MATCHING] Found {0} total type-matching variations, {1} usable (not unavailable), {2} non-expired",
                typeMatchingVariations.Count, usableTypeMatchingVariations.Count, nonExpiredTypeMatchingVariations.Count);

            // EXACT MATCH: Type matches exactly one non-expired usable variation.
            if (usableTypeMatchingVariations.Count == 1 && nonExpiredTypeMatchingVariations.Count == 1)
            {
                var matchingVariation = usableTypeMatchingVariations[0];

                ApplyExactTypeMatchedVariation(font, matchingVariation, xmpFontType);
                return new TypeMatchResult(TypeMatchOutcome.ExactMatch, null);
            }

            // ACTIVATED SIBLING MATCH: Type matches multiple usable variations, but one
            // of them is already activated. Resolve to that activated variation.
            if (usableTypeMatchingVariations.Count > 1 && nonExpiredTypeMatchingVariations.Count > 0)
            {
                // The whole usable list goes in, expired rows included, so the activated variation
                // chosen may itself be expired.
                var resolvedVariation = FindActivatedVariation(usableTypeMatchingVariations, allActivationRecords);
                if (resolvedVariation != null)
                {
                    ApplyActivatedSiblingTypeMatch(font, resolvedVariation, xmpFontType);
                    return new TypeMatchResult(TypeMatchOutcome.ActivatedSiblingMatch, null);
                }

                // TYPE CONFLICT: Type matches multiple usable variations where at least one is valid (non-expired)
                // → Create conflict group with only this PostScript name for user to select explicit variation.
                var conflictFonts = usableTypeMatchingVariations.Select(MessageParsingService.ConvertMetaDataToFontItem).ToList();
                var conflictGroup = new PsConflictGroup
                {
                    PsName = font.PostScriptName,
                    Status = "Vallania",
                    Fonts = conflictFonts,
                };

                Logger.Info("[TYPE-MATCHING] TYPE CONFLICT - PsName={0}, XmpType={1} matches {2} usable variations ({3} non-expired, {4} expired), creating conflict group",
                    font.PostScriptName, xmpFontType, usableTypeMatchingVariations.Count,
                    nonExpiredTypeMatchingVariations.Count, usableTypeMatchingVariations.Count - nonExpiredTypeMatchingVariations.Count);

                return new TypeMatchResult(TypeMatchOutcome.TypeConflict, conflictGroup);
            }

            // TYPE MATCHED BUT ALL EXPIRED/UNAVAILABLE: matches existed but every match is unusable → route to DeRelease.
            if (typeMatchingVariations.Count > 0)
            {
                Logger.Info("[TYPE-MATCHING] TYPE MATCHED BUT ALL UNUSABLE - PsName={0}, XmpType={1} matched {2} variation(s) but all are expired/unavailable, routing to DeRelease",
                    font.PostScriptName, xmpFontType, typeMatchingVariations.Count);
                return new TypeMatchResult(TypeMatchOutcome.TypeMatchedRouteToDeRelease, null);
            }

            // TYPE MISMATCH: Font type doesn't match any variation → Always Unavailable
            Logger.Info("[TYPE-MATCHING] TYPE MISMATCH - PsName={0}, XmpType={1} matches no variations, routing to Unavailable",
                font.PostScriptName, xmpFontType);
            return new TypeMatchResult(TypeMatchOutcome.TypeMismatch, null);
        }

        // Overwrites the relevant variation fields with the selected usable type-match variation
        // (MD5, StyleId, FamilyId, Is3pf) and re-applies font access from the lookup.
        private void ApplyExactTypeMatchedVariation(InternalFontData font, FontMetaData matchingVariation, string xmpType)
        {
            // Only these four fields are copied here. The activated-sibling path overwrites
            // identity through VariationIdentityHelper instead.
            font.Md5 = matchingVariation.FontMd5;
            font.StyleId = matchingVariation.StyleId;
            font.FamilyId = matchingVariation.FamilyId;
            font.Is3pf = matchingVariation.Is3pf;
            // Kept after the assignments above so any lookup by these fields sees the chosen
            // variation rather than the XMP values.
            ReapplyFontAccessFromLookup(font);

            Logger.Info("[TYPE-MATCHING] EXACT MATCH - PsName={0}, XmpType={1} matches single non-expired variation, updated MD5={2}, StyleId={3}, Accesses=[{4}]",
                font.PostScriptName, xmpType, matchingVariation.FontMd5, matchingVariation.StyleId,
                font.Accesses != null ? string.Join(", ", font.Accesses) : "empty");
        }

        // Resolves the XMP type against an already-activated sibling when multiple usable variations match.
        // Overwrites the font's variation identity with the activated variation. Clears Is3pf / Accesses
        // when the activated variation is a Vallania row, so local-file access entries don't leak into a Vallania sync.
        private void ApplyActivatedSiblingTypeMatch(InternalFontData font, FontMetaData activatedVariation, string xmpType)
        {
            VariationIdentityHelper.OverwriteVariationIdentity(font, activatedVariation);
            if (activatedVariation.Source == FontSource.Vallania)
            {
                font.Is3pf = false;
                font.Accesses = new List<string>();
            }

            Logger.Info("[TYPE-MATCHING] ACTIVATED SIBLING - PsName={0}, XmpType={1}, resolved to activated MD5={2}, StyleId={3}, Accesses=[{4}]",
                font.PostScriptName, xmpType, activatedVariation.FontMd5, activatedVariation.StyleId,
                font.Accesses != null ? string.Join(", ", font.Accesses) : "empty");
        }

        // Record the PS for the dedicated PsNameConflict finalization pass.
        private void EnsurePsNameConflictCandidateForActivatedSibling(string psName)
        {
            // The set is created lazily with an ordinal comparer. If it already exists, its own
            // comparer stays in effect.
            _psNameConflictPsNames ??= new HashSet<string>(StringComparer.Ordinal);

            _psNameConflictPsNames.Add(psName);
            Logger.Info("[TYPE-MATCHING] PsName={0} resolved via activated sibling - keeping as PsConflict candidate for downstream activation/access handling",
                psName);
        }

        // Wraps ApplyFontTypeMatching with the plugin-type gate. Only InDesign/InCopy plugins emit XMP-derived
        // FontType values, so other plugins skip the type-matching loop entirely and proceed straight to
        // existing PS conflict detection / activation paths.
        private Dictionary<string, InternalFontData> ApplyFontTypeMatchingIfSupported(
            IPluginFontProcessor processor,
            Dictionary<string, InternalFontData> fontsEligibleForActivation,
            Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
        {
            // Only this enum value enters type matching. Every other plugin type gets its input
            // back unchanged.
            if (processor.SupportedPluginType == PluginType.InDesign)
            {
                Logger.Info("Applying font type matching for InDesign/InCopy plugin");
                return ApplyFontTypeMatching(fontsEligibleForActivation, allActivationRecords);
            }

            Logger.Info("Skipping font type matching for {0} plugin - XMP data not available", processor.SupportedPluginType);
            return fontsEligibleForActivation;
        }

        #endregion

        #region Pending Result Merge Helpers

        // Appends type-conflict groups to the existing PS-conflict pending info rather than replacing it,
        // so PS conflicts detected upstream of type matching are preserved.
        private void MergePendingPsConflicts(List<PsConflictGroup> typeConflictGroups)
        {
            try
            {
                // Upstream conflicts keep their place ahead of type conflicts. A null pending info
                // counts as empty.
                var existingConflicts = _pendingPsConflictsInfo?.Data ?? new List<PsConflictGroup>();
                var combinedConflicts = existingConflicts.Concat(typeConflictGroups).ToList();
                // A new info object replaces the old one rather than mutating its Data. On failure
                // the assignment never runs, so the previous info stays intact.
                _pendingPsConflictsInfo = new PsConflictInfo(combinedConflicts);
            }
            catch (Exception ex)
            {
                Logger.Warning(ex, "[TYPE-MATCHING] Failed to update PS conflicts info, keeping existing");
            }
        }

        // Appends type-mismatched fonts to the existing unavailable pending info so the downstream
        // Unavailable actor sees them in the same flow as registry-unrecognized fonts.
        private void MergePendingUnavailableFonts(List<InternalFontData> unavailableFonts)
        {
            try
            {
                var existingUnavailable = _pendingUnAvailableInfo?.Data ?? new List<FontItem>();
                // Conversion results are filtered for null as well as inputs, so null items never
                // enter the unavailable list.
                var newUnavailable = unavailableFonts
                    .Where(f => f != null)
                    .Select(MessageParsingService.ConvertToFontItem)
                    .Where(item => item != null)
                    .ToList();
                var combinedUnavailable = existingUnavailable.Concat(newUnavailable).ToList();
                // Replaced only after the full list is built, so a throw above leaves the previous
                // value in place.
                _pendingUnAvailableInfo = new FontInfo(combinedUnavailable);
            }
            catch (Exception ex)
            {
                Logger.Warning(ex, "[TYPE-MATCHING] Failed to update unavailable info, keeping existing");
            }
        }

        // Appends fonts that match a known type but whose every variation is expired/unavailable,
        // letting the DeRelease actor surface them with the appropriate UI treatment instead of
        // treating them as silently unavailable.
        private void MergePendingDeReleaseFonts(List<InternalFontData> dereleaseFonts)
        {
            if (dereleaseFonts.Count == 0)
                return;

            Logger.Info("[TYPE-MATCHING] {0} font(s) routed to DeRelease (type matched but all variations expired/unavailable)", dereleaseFonts.Count);
            // Unlike the other two merges there is no local catch. An exception here reaches
            // ApplyFontTypeMatching's handler, which then returns the original fonts.
            var existingDeRelease = _pendingDeReleaseInfo?.Data ?? new List<FontItem>();
            var combinedDeRelease = new List<FontItem>();
            combinedDeRelease.AddRange(existingDeRelease);
            combinedDeRelease.AddRange(dereleaseFonts.Select(MessageParsingService.ConvertToFontItem));
            _pendingDeReleaseInfo = new FontInfo(combinedDeRelease);
        }

        #endregion

        #region Plugin Audit Dispatch

        // Thin wrapper around the audit worker tell.
        private void EmitPluginAuditEvent(AuditEvent auditEvent)
        {
            // Tell is fire-and-forget. No reply is awaited and audit failures do not reach this
            // actor.
            _auditEventWorker.Tell(new AuditActorMessages.SendAuditEvent(auditEvent));
        }

        // Aggregates every MD5 the plugin has confirmed usable this flow (additional activated + pending
        // auto-activated + already-activated MD5s that were missing + fonts with FontProcessingState.Activated)
        // so the outcome audit can split opened fonts into Activated vs Flagged.
        private HashSet<string> CollectActivatedMd5sForOutcomeAudit(IEnumerable<FontItem> additionalActivated = null)
        {
            // Ordinal comparison, so MD5s differing only in letter case count as distinct.
            var activatedMd5s = new HashSet<string>(StringComparer.Ordinal);

            AddFontItemMd5s(activatedMd5s, additionalActivated);
            AddFontItemMd5s(activatedMd5s, _pendingAutoActivatedInfo?.Data);

            var alreadyActivatedMissingMd5s = _alreadyActivatedMissingMd5s;
            if (alreadyActivatedMissingMd5s != null && alreadyActivatedMissingMd5s.Count > 0)
            {
                foreach (var activatedMd5 in _alreadyActivatedMissingMd5s)
                {
                    activatedMd5s.Add(activatedMd5);
                }
            }

            // Keys of the activation-state map are treated as MD5s and join the set only in the
            // Activated state.
            if (_fontActivationStates != null)
            {
                foreach (var kvp in _fontActivationStates)
                {
                    if (kvp.Value == FontProcessingState.Activated)
                    {
                        activatedMd5s.Add(kvp.Key);
                    }
                }
            }

            return activatedMd5s;
        }

        // Flattens a FontItem collection's MD5s into the target HashSet, skipping null and empty
        // MD5s so downstream lookups against activated MD5s don't need the same guards.
        private static void AddFontItemMd5s(HashSet<string> target, IEnumerable<FontItem> fonts)
        {
            if (fonts == null)
                return;

            foreach (var font in fonts.Where(f => !string.IsNullOrEmpty(f.Md5)))
            {
                target.Add(font.Md5);
            }
        }

        #endregion
    }
}
