/*
 * Implements an Akka actor with two behaviours. Idle handles incoming ZeroMQ messages and ignores
 * font-status changes. Busy handles only font-status changes and stashes everything else until
 * Idle replays it. The same partial class sorts candidate fonts in two steps. SeparateExpiredFonts
 * moves expired or unavailable fonts into _pendingDeReleaseInfo. ResolvePsNameConflicts then
 * settles fonts whose PostScript name has several variations, using _psNameConflictPsNames and
 * _allVariationsForConflicts. It turns each one into a conflict group, a DeRelease entry, a
 * missing-access entry or a kept activation. SeparateExpiredFonts must run first, because it
 * always replaces _pendingDeReleaseInfo and would discard the DeRelease items that conflict
 * resolution appends.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.AuthManager.Contracts;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.Database.Contracts;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Helpers;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Services;
using Quanero.Shareable.Contracts;
using Quanero.Sync.Contracts.ActorMessages;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;

namespace Quanero.PluginManagement.Actors;

public partial class DocumentOpenedEventActor : PluginEventActorBase, IWithUnboundedStash
{
    /// <summary>
    /// Idle passes ZeroMqMessageReceived to HandleFontsMissing asynchronously and drops
    /// FontStatusChanged, since font-status updates only matter while a request is in progress.
    /// </summary>
    private void Idle()
    {
        ReceiveAsync<ZeroMqMessageReceived>(HandleFontsMissing);

        Receive<FontStatusChanged>(_ =>
        {
            Logger.Debug("Ignoring FontsChanged event in Idle state");
        });

        // Replays every message stashed during Busy, so it is handled by the Idle handlers
        // registered just above.
        UnStashMessage();
        Logger.Debug("DocumentOpenedEventActor in Idle state");
    }

    /// <summary>
    /// Akka checks handlers in registration order, so FontStatusChanged must be registered before
    /// ReceiveAny. If the order were reversed, ReceiveAny would stash font-status updates too and
    /// Busy would never see them.
    /// </summary>
    private void Busy()
    {
        ReceiveAsync<FontStatusChanged>(async fontsChanged =>
        {
            Logger.Info("Received FontsChanged event in Busy state");
            await HandleFontActivationUpdateAsync(fontsChanged);
        });
        ReceiveAny(StashMessage);

        Logger.Debug("DocumentOpenedEventActor in Busy state");
    }

    /// <summary>
    /// Stash() stores the message currently being processed, so ob is used only for the log text.
    /// When Stash is null, nothing is stored.
    /// </summary>
    private void StashMessage(object ob)
    {
        Logger.Info("Stashing message of type {0} while busy", ob?.GetType().Name);
        Stash?.Stash();
    }

    private void UnStashMessage()
    {
        Logger.Info("Unstashing all messages");
        Stash?.UnstashAll();
    }

    protected override void PreStart()
    {
        Logger.Info("DocumentOpenedEventActor PreStart...");
        base.PreStart();
    }

    protected override void PostStop()
    {
        // Tells the font sync supervisor to drop this actor's subscription, so FontStatusChanged
        // is no longer sent to a stopped actor reference.
        _fontSyncSupervisor.Tell(new UnsubscribeFromFontStatusChanged(Self));
        base.PostStop();
    }

    /// <summary>
    /// Returns null if list is empty, otherwise returns the list itself.
    /// Useful for Accesses lists which should be null (not empty) when font has no access.
    /// </summary>
    private static List<InternalFontData>? NullIfEmpty(List<InternalFontData> list)
    {
        return list.Count > 0 ? list : null;
    }

    private static bool IsLocalFont(InternalFontData font)
    {
        // The comparison ignores case against the enum member's name, so "local", "Local" and
        // "LOCAL" all count as local. A null Source never matches.
        return string.Equals(font.Source, FontSource.Local.ToString(), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Populates ActivationId on fonts from their first activation record when not already set.
    /// </summary>
    private void PopulateActivationIdsFromRecords(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
    {
        // Uses only the first record found for each font. The ??= keeps any ActivationId already
        // set, and fonts with no records are left untouched.
        foreach (var font in fontsByPostScriptName.Select(k => k.Value))
        {
            var records = FindActivationRecordsForFont(font, allActivationRecords).Records;
            var firstRecord = records?.FirstOrDefault();

            if (firstRecord != null)
            {
                font.ActivationId ??= firstRecord.ActivationId;
            }
        }
    }

    /// <summary>
    /// Phase 2: DeRelease - Separates expired and unavailable fonts from active fonts
    /// Sends expired and unavailable fonts to DeRelease view, keeps others for activation
    /// </summary>
    private Dictionary<string, InternalFontData> SeparateExpiredFonts(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
    {
        // On any exception the input dictionary is returned unchanged and the DeRelease result
        // becomes an error. All fonts therefore stay eligible instead of being lost.
        try
        {
            var deReleaseFonts = new List<InternalFontData>();
            var fontsEligibleForActivation = new Dictionary<string, InternalFontData>();

            foreach (var kvp in fontsByPostScriptName)
            {
                SeparateSingleFont(kvp, allActivationRecords, deReleaseFonts, fontsEligibleForActivation);
            }

            if (deReleaseFonts.Count > 0)
            {
                Logger.Info("[DERELEASE] {0} expired or unavailable is true font(s) moved to DeRelease, {1} font(s) remain for activation",
                    deReleaseFonts.Count, fontsEligibleForActivation.Count);
            }

            // Assigned even when no font was separated, so each run replaces the previous
            // DeRelease result with an empty or fresh list.
            _pendingDeReleaseInfo = new FontInfo(deReleaseFonts.Select(MessageParsingService.ConvertToFontItem).ToList());

            return fontsEligibleForActivation;
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Error in SeparateExpiredFonts");
            _pendingDeReleaseInfo = FontInfo.WithError(FontCategoryErrorCode.ProcessingError);
            return fontsByPostScriptName;
        }
    }

    /// <summary>
    /// Checks run in a fixed order: local, PostScript-name conflict, neither expired nor
    /// unavailable, MD5 already activated, and finally DeRelease. The first check that matches
    /// decides. A kept font keeps its original key in the eligible dictionary.
    /// </summary>
    private void SeparateSingleFont(
        KeyValuePair<string, InternalFontData> kvp,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords,
        List<InternalFontData> deReleaseFonts,
        Dictionary<string, InternalFontData> fontsEligibleForActivation)
    {
        // Local fonts are never expired and should always be kept for activation
        if (IsLocalFont(kvp.Value))
        {
            fontsEligibleForActivation[kvp.Key] = kvp.Value;
            Logger.Info("[DERELEASE] Local font kept (not DeReleased): PsName={0}, MD5={1}",
                kvp.Value.PostScriptName ?? "(null)", kvp.Value.Md5 ?? "(null)");
            return;
        }

        // PsName-based conflict: skip expiry check — conflict resolution handles multi-variation DeRelease
        if (!string.IsNullOrEmpty(kvp.Value.PostScriptName)
            && _psNameConflictPsNames != null
            && _psNameConflictPsNames.Contains(kvp.Value.PostScriptName))
        {
            fontsEligibleForActivation[kvp.Key] = kvp.Value;
            Logger.Info("[DERELEASE] Multi-variation PsName={0} - skipping, conflict resolution will handle",
                kvp.Value.PostScriptName);
            return;
        }

        // A font passes here only if it is both unexpired and available. For example, an unexpired
        // font marked unavailable falls through to the activation-record check.
        if (!FontExpiryHelper.IsExpired(kvp.Value.ExpiryDate) && !kvp.Value.IsUnavailable)
        {
            fontsEligibleForActivation[kvp.Key] = kvp.Value;
            return;
        }

        // Defensive guard: if DB says this specific MD5 is already activated, keep it even though
        // it is expired or marked unavailable.
        if (!string.IsNullOrEmpty(kvp.Value.Md5)
            && allActivationRecords.TryGetValue(kvp.Value.Md5, out var alreadyActivated)
            && alreadyActivated.Any(r => r.State == FontActivationState.Activated))
        {
            fontsEligibleForActivation[kvp.Key] = kvp.Value;
            Logger.Info("[DERELEASE] Font expired or unavailable is true but already activated: PsName={0}, MD5={1} - keeping for activation",
                kvp.Value.PostScriptName ?? "(null)", kvp.Value.Md5 ?? "null");
            return;
        }

        deReleaseFonts.Add(kvp.Value);
        Logger.Info("[DERELEASE] Font expired: PsName={0}, ExpiryDate={1}",
            kvp.Value.PostScriptName ?? "(null)", kvp.Value.ExpiryDate);
    }

    /// <summary>
    /// Only a font whose non-empty PostScript name is in the conflict set, and is not handled by
    /// the project, goes on to conflict processing. When the conflict set is null, every font is
    /// skipped.
    /// </summary>
    private bool ShouldSkipConflictProcessing(string? psName)
    {
        return _psNameConflictPsNames == null
            || string.IsNullOrEmpty(psName)
            || !_psNameConflictPsNames.Contains(psName)
            || IsProjectHandledPsName(psName);
    }

    /// <summary>
    /// If no variation list exists for the name, it returns (true, null, false): the font is
    /// flagged for removal with no group and no DeRelease. When a variation is already activated,
    /// it decides the outcome before availability or expiry are looked at.
    /// </summary>
    private (bool shouldRemove, PsConflictGroup? psNameGroup, bool shouldMoveToDeRelease) ProcessSinglePsNameConflict(
        KeyValuePair<string, InternalFontData> fontEntry,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
    {
        if (!TryGetConflictVariations(fontEntry.Value.PostScriptName!, out var allVariations))
        {
            return (true, null, false);
        }

        LogPsNameConflictVariations(fontEntry, allVariations!, allActivationRecords);

        var activatedVariation = FindActivatedVariation(allVariations!, allActivationRecords);
        if (activatedVariation != null)
        {
            return ResolveActivatedPsNameConflict(fontEntry, allVariations!, activatedVariation);
        }

        return ResolveNonActivatedPsNameConflict(fontEntry, allVariations!);
    }

    private bool TryGetConflictVariations(string psName, out List<FontMetaData>? allVariations)
    {
        // Both a null variation map and a missing name produce false with allVariations set to
        // null.
        if (_allVariationsForConflicts != null && _allVariationsForConflicts.TryGetValue(psName, out allVariations))
        {
            return true;
        }

        allVariations = null;
        return false;
    }

    private void LogPsNameConflictVariations(
        KeyValuePair<string, InternalFontData> fontEntry,
        List<FontMetaData> allVariations,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
    {
        foreach (var variation in allVariations)
        {
            Logger.Info("[PSNAME-CONFLICT] PsName={0}: Variation - MD5={1}, Source={2}, ExpiryDate={3}, IsUnavailable={4}",
                fontEntry.Value.PostScriptName, variation.FontMd5, variation.Source,
                variation.ExpiryDate, variation.IsUnavailable);
        }
        // Logs only the MD5 keys of the activation records, not their states.
        Logger.Info("[PSNAME-CONFLICT] All activation records: {0}",
            string.Join(", ", allActivationRecords.Select(kvp => kvp.Key)));
    }

    private (bool shouldRemove, PsConflictGroup? psNameGroup, bool shouldMoveToDeRelease) ResolveActivatedPsNameConflict(
        KeyValuePair<string, InternalFontData> fontEntry,
        List<FontMetaData> allVariations,
        FontMetaData activatedVariation)
    {
        // Copies the activated variation's identity onto the font, so the font's data now
        // describes the variation that is actually activated.
        VariationIdentityHelper.OverwriteVariationIdentity(fontEntry.Value, activatedVariation);

        // For a local activated variation, Is3pf is cleared and Accesses becomes an empty list
        // rather than null. Both log lines are then written.
        if (activatedVariation.Source == FontSource.Local)
        {
            Logger.Info("[PSNAME-CONFLICT] PsName={0}: {1} variations exist, but MD5={2} is local - keeping for activation",
                fontEntry.Value.PostScriptName, allVariations.Count, activatedVariation.FontMd5);
            fontEntry.Value.Is3pf = false;
            fontEntry.Value.Accesses = [];
        }

        Logger.Info("[PSNAME-CONFLICT] PsName={0}: {1} variations exist, but MD5={2} - keeping for activation",
            fontEntry.Value.PostScriptName, allVariations.Count, activatedVariation.FontMd5);

        return (false, null, false);
    }


    private (bool shouldRemove, PsConflictGroup? psNameGroup, bool shouldMoveToDeRelease) ResolveNonActivatedPsNameConflict(
        KeyValuePair<string, InternalFontData> fontEntry,
        List<FontMetaData> allVariations)
    {
        // Unavailable variations take no part in any of the decisions below.
        var nonUnavailable = allVariations.Where(v => !v.IsUnavailable).ToList();

        Logger.Info("[PSNAME-CONFLICT] PsName={0}: {1} total variations, {2} after filtering unavailable",
            fontEntry.Value.PostScriptName, allVariations.Count, nonUnavailable.Count);

        // For example, if all 3 variations are unavailable, the font goes to DeRelease. If 2 of 3
        // are unavailable, the single remaining one is resolved below.
        if (nonUnavailable.Count == 0)
        {
            Logger.Info("[PSNAME-CONFLICT] PsName={0}: all {1} variations unavailable - sending to DeRelease",
                fontEntry.Value.PostScriptName, allVariations.Count);
            return (true, null, true);
        }

        if (nonUnavailable.Count == 1)
        {
            return ResolveSingleRemainingPsNameConflict(fontEntry, nonUnavailable[0]);
        }

        // All non-unavailable variations are expired → route to DeRelease (defense-in-depth)
        if (nonUnavailable.All(v => FontExpiryHelper.IsExpired(v.ExpiryDate)))
        {
            Logger.Info("[PSNAME-CONFLICT] PsName={0}: all {1} non-unavailable variations are expired - sending to DeRelease",
                fontEntry.Value.PostScriptName, nonUnavailable.Count);
            return (true, null, true);
        }

        // The group lists every non-unavailable variation, including expired ones, provided at
        // least one is unexpired. Status is a fixed string.
        var conflictGroup = new PsConflictGroup
        {
            PsName = fontEntry.Value.PostScriptName!,
            Status = "Vallania",
            Fonts = nonUnavailable.Select(MessageParsingService.ConvertMetaDataToFontItem).ToList()
        };

        Logger.Info("[PSNAME-CONFLICT] PsName={0}: {1} non-unavailable variations, none activated - sending to PsConflict",
            fontEntry.Value.PostScriptName, nonUnavailable.Count);

        return (true, conflictGroup, false);
    }

    private (bool shouldRemove, PsConflictGroup? psNameGroup, bool shouldMoveToDeRelease) ResolveSingleRemainingPsNameConflict(
        KeyValuePair<string, InternalFontData> fontEntry,
        FontMetaData single)
    {
        // The identity is overwritten before returning even for an expired variation, so the
        // DeRelease entry describes that variation.
        if (FontExpiryHelper.IsExpired(single.ExpiryDate))
        {
            Logger.Info("[PSNAME-CONFLICT] PsName={0}: single remaining variation MD5={1} is expired - sending to DeRelease",
                fontEntry.Value.PostScriptName, single.FontMd5);
            VariationIdentityHelper.OverwriteVariationIdentity(fontEntry.Value, single);
            return (true, null, true);
        }

        VariationIdentityHelper.OverwriteVariationIdentity(fontEntry.Value, single);

        // AccessFullAccess must match exactly, case-sensitive. Null Accesses counts as lacking
        // full access. The font is routed to missing access only if IsMissingAccessFont also
        // agrees.
        var hasFullAccess = fontEntry.Value.Accesses?.Contains(AccessFullAccess, StringComparer.Ordinal) ?? false;
        if (!hasFullAccess && IsMissingAccessFont(fontEntry.Value))
        {
            AddToMissingAccess(fontEntry.Value);
            Logger.Info("[PSNAME-CONFLICT] PsName={0}: single remaining variation MD5={1} has no FULL_ACCESS (accesses=[{2}]) — routing to missing access instead of auto-activating",
                fontEntry.Value.PostScriptName, single.FontMd5,
                fontEntry.Value.Accesses != null ? string.Join(", ", fontEntry.Value.Accesses) : "empty");
            return (true, null, false);
        }

        Logger.Info("[PSNAME-CONFLICT] PsName={0}: single remaining variation MD5={1} is usable - auto-activating",
            fontEntry.Value.PostScriptName, single.FontMd5);
        // (false, null, false) keeps the font in the eligible set with the variation's identity
        // already applied.
        return (false, null, false);
    }

    private void ResolvePsNameConflicts(
        Dictionary<string, InternalFontData> fontsEligibleForActivation,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
    {
        try
        {
            // These collections live only for one call; the results are stored through the merge
            // methods below.
            var psNameConflictGroups = new List<PsConflictGroup>();
            var processedConflictPsNames = new HashSet<string>();
            var conflictDeReleaseFonts = new List<InternalFontData>();

            ProcessAllFontsForConflicts(
                fontsEligibleForActivation, allActivationRecords,
                processedConflictPsNames, psNameConflictGroups, conflictDeReleaseFonts);

            // fontsEligibleForActivation is changed in place during processing. An exception
            // therefore leaves earlier removals in effect, skips both merges and sets only the
            // PsConflicts error.
            LogConflictResolutionSummary(fontsEligibleForActivation, psNameConflictGroups);
            MergeAndStoreConflictGroups(psNameConflictGroups);
            MergeConflictDeReleaseIntoDeReleaseInfo(conflictDeReleaseFonts);
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Error in ResolvePsNameConflicts");
            _pendingPsConflictsInfo = PsConflictInfo.WithError(FontCategoryErrorCode.Other);
        }
    }

    private void MergeConflictDeReleaseIntoDeReleaseInfo(List<InternalFontData> conflictDeReleaseFonts)
    {
        // When nothing came from conflict resolution, _pendingDeReleaseInfo is left exactly as
        // SeparateExpiredFonts set it.
        if (conflictDeReleaseFonts.Count == 0) return;

        Logger.Info("[DERELEASE] {0} font(s) routed to DeRelease from conflict resolution",
            conflictDeReleaseFonts.Count);
        // Keeps the items from the expiry step first and appends the conflict items after them. A
        // null result or null Data counts as an empty list.
        var existingItems = _pendingDeReleaseInfo?.Data ?? [];
        var mergedItems = new List<FontItem>();
        mergedItems.AddRange(existingItems);
        mergedItems.AddRange(conflictDeReleaseFonts.Select(MessageParsingService.ConvertToFontItem));

        _pendingDeReleaseInfo = new FontInfo(mergedItems);
    }

    private void ProcessAllFontsForConflicts(
        Dictionary<string, InternalFontData> fontsEligibleForActivation,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords,
        HashSet<string> processedConflictPsNames,
        List<PsConflictGroup> psNameConflictGroups,
        List<InternalFontData> conflictDeReleaseFonts)
    {
        // Takes a snapshot first, because processing removes entries from
        // fontsEligibleForActivation. Removing entries while enumerating the dictionary itself
        // would throw InvalidOperationException.
        var keysToProcess = fontsEligibleForActivation.ToList();
        foreach (var fontEntry in keysToProcess)
        {
            ProcessSingleFontForConflict(
                fontEntry, fontsEligibleForActivation, allActivationRecords,
                processedConflictPsNames, psNameConflictGroups, conflictDeReleaseFonts);
        }
    }

    private void ProcessSingleFontForConflict(
        KeyValuePair<string, InternalFontData> fontEntry,
        Dictionary<string, InternalFontData> fontsEligibleForActivation,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords,
        HashSet<string> processedConflictPsNames,
        List<PsConflictGroup> psNameConflictGroups,
        List<InternalFontData> conflictDeReleaseFonts)
    {
        Logger.Info("[CONFLICT-PROCESSING] Processing font - Key: {0}, PsName: {1}, MD5: {2}",
            fontEntry.Key, fontEntry.Value.PostScriptName ?? "(null)", fontEntry.Value.Md5 ?? "(null)");

        if (ShouldSkipConflictProcessing(fontEntry.Value.PostScriptName))
        {
            Logger.Info("[CONFLICT-PROCESSING] SKIPPED (ShouldSkipConflictProcessing) - Key: {0}, PsName: {1}",
                fontEntry.Key, fontEntry.Value.PostScriptName ?? "(null)");
            return;
        }

        // Only the first font with a given conflicting PostScript name is resolved. For example,
        // if keys A and B both carry "Foo-Bold", A is processed and B is removed.
        if (IsDuplicatePsName(fontEntry, processedConflictPsNames))
        {
            Logger.Info("[CONFLICT-PROCESSING] REMOVED (duplicate PsName already processed) - Key: {0}, PsName: {1}",
                fontEntry.Key, fontEntry.Value.PostScriptName);
            fontsEligibleForActivation.Remove(fontEntry.Key);
            return;
        }

        ProcessConflictAndUpdateFont(
            fontEntry, fontsEligibleForActivation, allActivationRecords,
            psNameConflictGroups, conflictDeReleaseFonts);
    }

    private static bool IsDuplicatePsName(
        KeyValuePair<string, InternalFontData> fontEntry,
        HashSet<string> processedConflictPsNames)
    {
        // HashSet.Add records the name and returns false if it was already present. By this point
        // ShouldSkipConflictProcessing has ruled out null or empty names, which the ! operator
        // relies on.
        return !processedConflictPsNames.Add(fontEntry.Value.PostScriptName!);
    }
}
