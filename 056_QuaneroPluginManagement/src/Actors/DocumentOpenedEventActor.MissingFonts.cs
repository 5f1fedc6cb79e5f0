/*
 * Runs the missing-fonts workflow that starts when a plugin reports an opened document.
 * HandleFontsMissing parses and validates the message, splits the document's fonts into a full
 * list and a map of missing fonts keyed by PostScript name, and sends an early response. It then
 * starts catalog and project fetches, and either saves and responds at once when nothing is
 * missing or hands the map to ProcessMissingFontsAsync. That method runs a fixed chain of
 * resolution, enrichment, filtering, audit and conflict steps, saves the document fonts, and ends
 * in CompleteMissingFontActivationAsync. Per-run state such as _pendingUnAvailableInfo,
 * _fontWithOnlyPsName, _fontActivationStates and _localActivationFailedFonts lives in instance
 * fields that the run resets at its start and fills as it goes.
 */
using Akka.Actor;
using Akka.Dispatch;
using Akka.Event;
using System.Collections.Concurrent;
using Quanero.Audit.Services;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Services;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using System.Text.Json.Nodes;
using JsonException = System.Text.Json.JsonException;
using System.Text.Json;
using JsonNode = System.Text.Json.Nodes.JsonNode;
using JsonValueKind = System.Text.Json.JsonValueKind;
using System.Linq;

using Quanero.AuthManager.Contracts.Models;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.Shareable.Actors;
using Quanero.PluginManagement.Contracts.Constants;
using SystemIo = System.IO;
using Microsoft.Extensions.Options;
using System.Net.Http.Json;
using System.Net.Http.Headers;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.AuthManager.Contracts.Models;
using Quanero.Shareable.Core.Constants;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Contracts.Enums;

namespace Quanero.PluginManagement.Actors;

/// <summary>
/// Specialized actor for handling PluginDocEvent.DocumentOpened messages.
/// </summary>
public partial class DocumentOpenedEventActor : PluginEventActorBase
{

    /// <summary>
    /// Enriches fonts known only by PostScript name from a catalog lookup response and returns how
    /// many were enriched. A font with no entry, or with an empty metadata list, goes to
    /// HandleMissingMetadata, which also removes it from fontsByPostScriptName, so the caller's
    /// dictionary is mutated. Example: three fonts with two matches returns 2, and the third is
    /// moved to the unavailable list.
    /// </summary>
    private int EnrichFontsFromPsNameResponse(
        List<InternalFontData> fontsWithPsNameOnly, 
        Quanero.FontStorage.Contracts.ActorMessages.FetchFontMetaDataByPsNamesResponse psResponse,
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        var totalFontsPopulated = 0;

        foreach (var font in fontsWithPsNameOnly)
        {
            if (psResponse.FontMetaDataByPsName.TryGetValue(font.PostScriptName, out var metadataList) && metadataList.Count > 0)
            {
                // The font's own MD5, which may be null, drives the selection before it is
                // backfilled from the chosen metadata on the next lines.
                var meta = SelectBestMetadataForEnrichment(metadataList, font.Md5);
                if (string.IsNullOrEmpty(font.Md5))
                {
                    font.Md5 = meta.FontMd5;
                }
                EnrichFontFromMetadata(font, meta);
                totalFontsPopulated++;
            }
            else
            {
                HandleMissingMetadata(font, fontsByPostScriptName);
            }
        }

        return totalFontsPopulated;
    }

    private static void EnrichFontFromMetadata(InternalFontData font, FontMetaData meta)
    {
        // Only enrich from catalog if plugin didn't provide these values
        font.Family ??= meta.FamilyName;
        font.FontSenseId ??= meta.FontSenseId;
        font.Face ??= meta.FontStyle;
        font.FontType ??= meta.FontFormat;
        font.Foundry ??= meta.Foundry;
        font.FamilyId ??= meta.FamilyId;
        if (string.IsNullOrEmpty(font.StyleId) && !string.IsNullOrEmpty(meta.StyleId))
            font.StyleId = meta.StyleId;
        // Unlike most fields, Version is overwritten whenever the catalog has a non-empty one, so
        // a plugin-supplied version does not survive.
        if (!string.IsNullOrEmpty(meta.Version))
            font.Version = meta.Version;
        font.OutlineFileName ??= meta.FontName;
        font.MetadataFontName ??= meta.StyleDisplayName;
        font.ExpiryDate ??= meta.ExpiryDate;
        font.Source ??= meta.Source.ToString();
        // IsUnavailable is always replaced with the catalog value, including turning a true flag
        // back to false.
        font.IsUnavailable = meta.IsUnavailable;
        font.PimId ??= meta.PimId;
        // A catalog glyph count of zero or less is treated as unknown and leaves the field null.
        font.GlyphCount ??= meta.GlyphCount > 0 ? meta.GlyphCount : null;
        font.Variety ??= string.IsNullOrEmpty(meta.Variety) ? null : meta.Variety;
        font.UpgradeNote ??= string.IsNullOrEmpty(meta.UpgradeNote) ? null : meta.UpgradeNote;
        font.MaterialNumber ??= meta.MaterialNumber;
        font.Channel ??= meta.Channel;
        font.ActivationStateFromGraph ??= meta.ActivationState;
        font.TypographicSubFamilyName ??= meta.TypographicSubFamilyName;
        font.TypographyFamilyName ??= meta.TypographyFamilyName;
        font.VariationIdentifier ??= meta.VariationIdentifier;
        font.VersionSequence ??= meta.VersionSequence;
        font.VariationRecordId ??= meta.FontId;
        // Access data and the access-requested flag are only taken when the catalog lists at least
        // one access.
        if (meta.Accesses.Count > 0)
        {
            font.Accesses ??= meta.Accesses.ToList();
            font.IsAccessRequested |= meta.IsAccessRequested; // plain bool: only an unset (false) flag takes the catalog value
        }
        font.Is3pf ??= meta.Is3pf;
        // The variable flag can only be raised here, never cleared: the existing value, the
        // catalog flag or a variable font format each set it.
        font.IsVariable = font.IsVariable
            || meta.IsVariable
            || VariableFontConstants.IsVariableFontFormat(meta.FontFormat);
    }

    /// <summary>
    /// Records a font with no catalog metadata as unavailable by appending it to
    /// _pendingUnAvailableInfo, created on first use.
    /// </summary>
    private void HandleMissingMetadata(InternalFontData font, Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        Logger.Warning("[ENRICH] No metadata found for MD5={0}, PsName={1}, marking as unavailable",
            font.Md5 ?? "(null)",
            font.PostScriptName ?? "(null)");

        // Initialize _pendingUnAvailableInfo if not already initialized
        if (_pendingUnAvailableInfo == null)
        {
            _pendingUnAvailableInfo = new FontInfo(new List<FontItem>());
        }

        // Add to unavailable fonts list
        _pendingUnAvailableInfo.Data.Add(Quanero.PluginManagement.Services.MessageParsingService.ConvertToFontItem(font));
        // Count is resynchronised after every append, so after the third missing font it reads 3.
        _pendingUnAvailableInfo.Count = _pendingUnAvailableInfo.Data.Count;

        // Remove from fontsByPostScriptName as it's already in _pendingUnAvailableInfo
        if (!string.IsNullOrEmpty(font.PostScriptName))
        {
            // Removing the entry keeps the font out of the later activation steps. A font without
            // a PostScript name has no key to remove.
            fontsByPostScriptName.Remove(font.PostScriptName);
        }
    }

    /// <summary>
    /// Entry point of the workflow. Any exception from the steps below, including the nested
    /// processing and activation methods, ends up in the catch block.
    /// </summary>
    private async Task HandleFontsMissing(ZeroMqMessageReceived msg)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Missing-fonts activation", DateTime.UtcNow, msg.CorrelationId ?? "N/A");

        // Pending state from an earlier document is cleared before anything is parsed, so results
        // from two runs cannot mix.
        CleanupPendingState();
        var pluginMessage = Quanero.PluginManagement.Services.MessageParsingService.ParsePluginEventMessage(msg, Logger);
        
        _fontWithOnlyPsName = new List<InternalFontData>();
        _localActivationFailedFonts = null; // Reset at start

        // Log parsed plugin message details
        Quanero.PluginManagement.Services.MessageParsingService.LogParsedPluginMessage(pluginMessage, Logger);

        // Extract plugin message context
        var (correlationId, requestFrom, pluginType, documentPath, fontNamesFromEvent) =
            Quanero.PluginManagement.Services.MessageParsingService.ExtractPluginMessageContext(pluginMessage, Logger);
        try
        {
            // Get plugin type and validate
            
            var validationResult = await ValidateAndGetProcessor(pluginMessage, pluginType, requestFrom, correlationId, documentPath);
            // A null validation result ends the run after only the document-opened audit event. No
            // fonts are processed and no response is sent here.
            if (validationResult == null)
            {
                EmitPluginAuditEvent(PluginAuditEventHelper.BuildDocumentOpenedEvent(
                    requestFrom,
                    GetAuditDocumentId(documentPath),
                    pluginMessage.DocumentName,
                    correlationId));
                Logger.Info("Workflow {WorkflowName} audit message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Missing-fonts activation", DateTime.UtcNow, correlationId ?? "N/A");
                return;
            }

            var (pluginMetaData, documentMetaData, processor) = validationResult.Value;

            // The project-info fetch starts here but is awaited only after the early response and
            // catalog prefetch have started, so these overlap.
            var projectInfoTask = TryFetchProjectInfoAsync(documentPath, pluginType);

            // Process fonts
            var (allFontsForPlugin, fontsByPostScriptName) =
                await processor.ProcessFontsAsync(documentPath, correlationId, pluginMessage.TotalFonts, fontNamesFromEvent);

            // The plugin gets an initial response before any catalog or project work, built from
            // the fonts as the processor returned them.
            SendEarlyInitialDocumentOpenedResponse(
                allFontsForPlugin,
                documentMetaData,
                pluginMetaData,
                documentPath,
                requestFrom,
                correlationId);
            
            // The catalog prefetch only starts when there are missing fonts. Otherwise null is
            // carried forward.
            CatalogMetadataPrefetchResult? catalogPrefetch = fontsByPostScriptName.Count > 0
                ? StartCatalogMetadataPrefetch(fontsByPostScriptName)
                : null;

            // The project-info fetch is awaited before hydration so that its work has finished
            // before the project lookups are built from the project fields.
            await projectInfoTask;
            await HydrateProjectFontLookupsAsync();

            EmitPluginAuditEvent(PluginAuditEventHelper.BuildDocumentOpenedEvent(
                requestFrom,
                GetAuditDocumentId(documentPath),
                pluginMessage.DocumentName,
                correlationId));
            Logger.Info("Document Scan processing complete. All fonts: {0}, Missing fonts for activation: {1}, CorrelationId: {CorrelationId}", 
                    allFontsForPlugin.Count, fontsByPostScriptName.Count, correlationId);

            await EnrichPresentFontsWithIncompleteMetadata(
                allFontsForPlugin,
                fontsByPostScriptName);
            
            // If no missing fonts, skip activation and send response immediately
            if (fontsByPostScriptName.Count == 0)
            {
                // The no-missing path runs the same variable-font steps as the full path, with
                // null or an empty ordinal map for the missing fonts, and saves with the final
                // flag false.
                ApplyPluginVariableFontInfo(
                    pluginMessage.VariableFontInfo,
                    allFontsForPlugin,
                    null);
                MarkVariableFontsFromXmpFilename(allFontsForPlugin);
                PropagateVariableFlagToSiblings(allFontsForPlugin);
                await ResolveUnresolvedFontsAfterCatalogAsync(
                    new Dictionary<string, InternalFontData>(StringComparer.Ordinal), allFontsForPlugin);
                LogVariableFontDetectionSummary(allFontsForPlugin);
                DeduplicateVariableFontEntries(allFontsForPlugin, null);

                // Save document fonts and send initial response immediately
                await SaveDocumentFontsAndSendInitialResponse(
                    documentMetaData, pluginMetaData, allFontsForPlugin, new Dictionary<string, InternalFontData>(),
                    documentPath, requestFrom, correlationId, false);

                Logger.Info("No missing fonts to activate, sent response with all fonts activated, CorrelationId: {CorrelationId}", correlationId);
                Logger.Info(
                    "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Missing-fonts activation", DateTime.UtcNow, correlationId ?? "N/A");
                return;
            }

            // The user-assets fetch is started here and awaited inside ProcessMissingFontsAsync
            // only once the catalog and variable-font steps are done.
            var userAssetsTask = StartUserAssetsFetchIfNeeded();
            await ProcessMissingFontsAsync(new MissingFontsProcessingContext(
                Msg: msg,
                PluginMessage: pluginMessage,
                FontsByPostScriptName: fontsByPostScriptName,
                AllFontsForPlugin: allFontsForPlugin,
                CatalogPrefetch: catalogPrefetch,
                UserAssetsTask: userAssetsTask,
                Processor: processor,
                PluginMetaData: pluginMetaData,
                DocumentMetaData: documentMetaData,
                RequestFrom: requestFrom,
                CorrelationId: correlationId,
                DocumentPath: documentPath));

                
            Logger.Info(
                "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                "Missing-fonts activation", DateTime.UtcNow, correlationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, 
                "Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                "Missing-fonts activation", DateTime.UtcNow, ex.Message, correlationId ?? "N/A");
        // A null correlation id is passed on as an empty string.
        await HandleFontsMissingException(ex, requestFrom, correlationId ?? string.Empty, documentPath);
        }
    }

    /// <summary>
    /// Catalog, project priority, activation, and initial response steps one at a time (avoids nested <c>AddContinueWith</c>).
    /// </summary>
    private async Task ProcessMissingFontsAsync(MissingFontsProcessingContext ctx)
    {
        // The order of the steps below matters. Project priority and catalog data are applied
        // before variable-font detection, and the snapshot for the initial response is taken
        // before asset enrichment, filtering and activation change the map.
        var fontsByPostScriptName = ctx.FontsByPostScriptName;

        // Project-first resolution lets linked-project fonts claim missing PostScript names before
        // catalog metadata is applied.
        if (ShouldUseProjectFirstResolution())
        {
            await ApplyProjectFontPriorityAsync(
                ctx.AllFontsForPlugin,
                fontsByPostScriptName);
            EnrichFromProjectMetadata(fontsByPostScriptName);
        }

        ApplyPluginVariableFontInfo(
            ctx.PluginMessage.VariableFontInfo,
            ctx.AllFontsForPlugin,
            fontsByPostScriptName);

        // Prefetched catalog metadata is applied after the plugin's variable-font info. The
        // prefetch started earlier in HandleFontsMissing, so this step awaits it.
        await ApplyPrefetchedCatalogMetadataAsync(ctx.CatalogPrefetch, fontsByPostScriptName);

        MarkVariableFontsFromXmpFilename(ctx.AllFontsForPlugin);

        PropagateVariableFlagToSiblings(ctx.AllFontsForPlugin);

        await ResolveUnresolvedFontsAfterCatalogAsync(fontsByPostScriptName, ctx.AllFontsForPlugin);

        SyncAndRescueUnavailableVariableFonts(ctx.AllFontsForPlugin, fontsByPostScriptName);

        LogVariableFontDetectionSummary(ctx.AllFontsForPlugin);

        DeduplicateVariableFontEntries(ctx.AllFontsForPlugin, fontsByPostScriptName);

        // Keep a copy of all missing/inactive fonts in the document for the initial response,
        // since the activation pipeline later mutates `fontsByPostScriptName`.
        var allDetectedMissingFonts = new Dictionary<string, InternalFontData>(fontsByPostScriptName);

        // The family ids collected here widen asset enrichment. An empty list is passed as null.
        var additionalFamilyIds = CollectAdditionalFamilyIds();

        // Save aside project-resolved fonts before userasset enrichment
        var projectResolvedFonts = TemporarilyExtractProjectResolvedFonts(fontsByPostScriptName);

        // Only this await waits on the user-assets fetch. It sits after project-resolved fonts are
        // taken out, so those fonts skip asset enrichment.
        var userAssets = await ctx.UserAssetsTask;
        Logger.Info("[HandleFontsMissing] Starting asset access enrichment: hasLinkedProject={0}, userAssets={1}, permissions=[{2}], additionalFamilyIds={3}, fontsToEnrich={4}, CorrelationId: {CorrelationId}",
            _hasLinkedProject, userAssets.Count, _currentUserPermissionIds != null ? string.Join(", ", _currentUserPermissionIds) : "null",
            additionalFamilyIds.Count, fontsByPostScriptName.Count, ctx.CorrelationId);

        var variationLookup = await _userAssetAccessService.EnrichWithVariationAssetsAsync(
                fontsByPostScriptName, userAssets, _currentUserPermissionIds, _hasLinkedProject,
                additionalFamilyIds.Count > 0 ? additionalFamilyIds : null);
        // The variation lookup is kept in a field for later steps of the run.
        _assetVariationLookup = variationLookup;
        Logger.Info("[HandleFontsMissing] Asset access enrichment complete: variationLookup entries={0}, CorrelationId: {CorrelationId}",
            _assetVariationLookup?.Count ?? 0, ctx.CorrelationId);

        // Restore project-resolved PsNames
        foreach (var kvp in projectResolvedFonts)
        {
            // Project-resolved fonts are put back after enrichment, so they still take part in
            // filtering, audit and activation.
            fontsByPostScriptName[kvp.Key] = kvp.Value;
        }

        
        // Deleted third-party fonts are dropped from the working map only. The missing-font audit
        // below reads the earlier snapshot, so they are still reported there.
        Remove3pfDeletedFonts(fontsByPostScriptName);
        // ── Missing/Unavailable/Inactive font audit: emit once per (document, session) after classification ──
        // Distinct font MD5s from all detected missing fonts (unavailable + inactive + activate candidates).
        EmitMissingFontDetectedAuditIfNeeded(allDetectedMissingFonts, ctx.RequestFrom,
            GetAuditDocumentId(ctx.DocumentPath), ctx.PluginMessage.DocumentName, ctx.CorrelationId);

        // The local variable is reassigned to the filtered map, and all later steps use it.
        // ctx.FontsByPostScriptName still refers to the unfiltered dictionary.
        fontsByPostScriptName = FilterExpiredFontsWithActiveVariations(fontsByPostScriptName);

        // Activation records are queried once and shared by the enrichment, expiry, font-type,
        // access, conflict and classification steps.
        var allActivationRecords = await QueryActivationRecordsAsync(fontsByPostScriptName);

        ApplyRuntimeActivationVariationEnrichment(fontsByPostScriptName, allActivationRecords);
        PopulateActivationIdsFromRecords(fontsByPostScriptName, allActivationRecords);

        // Each step below narrows the activation candidates in turn: expired fonts, then font-type
        // matching, then fonts lacking access.
        var fontsEligibleForActivation = SeparateExpiredFonts(
                fontsByPostScriptName,
                allActivationRecords);
        fontsEligibleForActivation = ApplyFontTypeMatchingIfSupported(
            ctx.Processor,
            fontsEligibleForActivation,
            allActivationRecords);
        fontsEligibleForActivation = FetchMissingAccessFonts(
            fontsEligibleForActivation,
            allActivationRecords,
            out var missingAccessInfoLocal);
        // Missing-access results are kept in a field for the later responses.
        _pendingMissingAccessInfo = missingAccessInfoLocal;
        LogFontsByPostScriptName(fontsEligibleForActivation);

        // Resolve PsName conflicts: multiple PI fonts with same PsName
        ResolvePsNameConflicts(fontsEligibleForActivation, allActivationRecords);

        // Enrich conflict member pamIds with access info for hasAccess determination
        EnrichPsConflictGroupsWithAccess();

        // Resolve PsName conflicts involving view-only project entries before classification.
        ResolveViewOnlyProjectConflicts();

        // Emit font conflict audit event
        var conflictGroups = _pendingPsConflictsInfo?.Data;
        // The conflict audit event is emitted only when conflict resolution produced at least one
        // group, listing each group's PostScript name.
        if (conflictGroups is { Count: > 0 })
        {
            var conflictPsNames = conflictGroups.Select(g => g.PsName).ToList();
            EmitPluginAuditEvent(PluginAuditEventHelper.BuildFontConflictDetectedEvent(
                ctx.RequestFrom,
                conflictPsNames,
                GetAuditDocumentId(ctx.DocumentPath),
                ctx.PluginMessage.DocumentName,
                ctx.CorrelationId,
                GetLinkedProjectIdForAudit()));
        }

        // Save document fonts and send initial response
        await SaveDocumentFontsAndSendInitialResponse(
                ctx.DocumentMetaData, ctx.PluginMetaData, ctx.AllFontsForPlugin, allDetectedMissingFonts,
                ctx.DocumentPath, ctx.RequestFrom, ctx.CorrelationId, true);

        // The filtered missing-font map is passed on, not the snapshot used for the saved
        // response.
        await CompleteMissingFontActivationAsync(ctx, fontsByPostScriptName, fontsEligibleForActivation, allActivationRecords);
    }

    /// <summary>
    /// Finishes a run after the document fonts are saved. It sends an intermediate response,
    /// classifies the candidates against their activation records, then either aborts with an error
    /// response or prepares state and activates.
    /// </summary>
    private async Task CompleteMissingFontActivationAsync(
        MissingFontsProcessingContext ctx,
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        Dictionary<string, InternalFontData> fontsEligibleForActivation,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
    {
        // Send intermediate response to plugin indicating fonts have been saved with all as active
        await SendIntermediateResponseAsync(ctx.RequestFrom, ctx.CorrelationId, ctx.DocumentPath);

        var (shouldActivate, needsActivation, activationFailedFonts, alreadyActive) = 
            ClassifyFontActivationState(fontsEligibleForActivation, allActivationRecords);
        // The failed fonts are stored through NullIfEmpty so later responses can check a single
        // field.
        _localActivationFailedFonts = NullIfEmpty(activationFailedFonts);
        // When classification says not to activate, the error response is the last message.
        // Already-active hints and activation state are not touched.
        if (!shouldActivate)
        {
            Logger.Warning("Classification failed - aborting activation and sending error response, CorrelationId: {CorrelationId}", ctx.CorrelationId);
            await SendFinalResponseWithErrorsAsync(ctx.RequestFrom, ctx.CorrelationId, ctx.DocumentPath);
            return;
        }

        // Variation hints for already-active fonts are upserted before activation starts.
        await UpsertAlreadyActivatedVariationHintsAsync(alreadyActive);

        PrepareMissingFontActivationState(needsActivation);

        await ExecuteActivationOrSendImmediateResponse(
            ctx.Msg,
            needsActivation,
            ctx.RequestFrom,
            ctx.CorrelationId,
            ctx.DocumentPath,
            fontsByPostScriptName);

    }

    /// <summary>
    /// Splits the fonts that need activation. Those without an MD5 go to _fontWithOnlyPsName, and
    /// the rest go into _fontActivationStates keyed by MD5 and marked pending. Example: four fonts,
    /// one without an MD5, gives a one-item list and a three-entry dictionary. An empty input
    /// returns early, leaving both fields as they were. Two fonts sharing an MD5 would make
    /// ToDictionary throw, and the exception reaches the catch in HandleFontsMissing.
    /// </summary>
    private void PrepareMissingFontActivationState(
        List<InternalFontData> needsActivation)
    {
        if (needsActivation.Count == 0)
            return;
        _fontWithOnlyPsName = needsActivation.Where(font => string.IsNullOrEmpty(font.Md5)).ToList();
        Logger.Info("Fonts with only PsName (no MD5): {0}", _fontWithOnlyPsName.Count);

        _fontActivationStates = needsActivation
            .Where(font => !string.IsNullOrEmpty(font.Md5))
            .ToDictionary(font => font.Md5!, _ => FontProcessingState.PendingActivation);
    }

    /// <summary>Awaits project font fetch (if any) and hydrates project lookup dictionaries.</summary>
    private async Task HydrateProjectFontLookupsAsync()
    {
        if (_hasLinkedProject && _projectFontListFetchTask != null)
        {
            await _projectFontListFetchTask;
            // If the awaited fetch produced no project font list, both lookups keep their previous
            // values.
            if (_pendingProjectFontList != null)
            {
                _projectVariationsByPsName = _projectFontResolver.BuildVariationsByPsName(_pendingProjectFontList);
                _projectMetadataByMd5 = _projectFontResolver.BuildMetadataByMd5(_pendingProjectFontList);
            }
        }
    }

    /// <summary>
    /// Gathers family ids from the conflict variations and the project conflict set. Duplicates are
    /// kept, so a family appearing in both sources is listed twice, and the result is empty when
    /// neither field is set.
    /// </summary>
    private List<string> CollectAdditionalFamilyIds()
    {
        var familyIds = new List<string>();
        if (_allVariationsForConflicts != null)
        {
            // Collect FamilyIds from metadata variations
            familyIds.AddRange(_allVariationsForConflicts.Values
                .SelectMany(v => v)
                .Where(v => !string.IsNullOrEmpty(v.FamilyId))
                .Select(v => v.FamilyId!));
        }
        // Merge extra project FamilyIds
        if (_projectConflictFamilyIds != null)
        {
            familyIds.AddRange(_projectConflictFamilyIds);
        }
        return familyIds;
    }

    /// <summary>
    /// Removes every project-resolved PostScript name from the map and returns the removed entries
    /// under an ordinal comparer so the caller can restore them. Names not present in the map are
    /// skipped. With no resolved names the returned dictionary is empty.
    /// </summary>
    private Dictionary<string, InternalFontData> TemporarilyExtractProjectResolvedFonts(
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        var extracted = new Dictionary<string, InternalFontData>(StringComparer.Ordinal);
        if (_projectResolvedPsNames != null && _projectResolvedPsNames.Count > 0)
        {
            foreach (var psName in _projectResolvedPsNames)
            {
                if (fontsByPostScriptName.Remove(psName, out var font))
                {
                    extracted[psName] = font;
                }
            }
        }
        return extracted;
    }

    /// <summary>
    /// Emits the missing-font audit event from the snapshot of all detected missing fonts, using
    /// each font's MD5. Fonts without an MD5 are left out. If none has one, no event is sent and
    /// the two fields below keep their earlier values.
    /// </summary>
    private void EmitMissingFontDetectedAuditIfNeeded(
        Dictionary<string, InternalFontData> allDetectedMissingFonts,
        string requestFrom,
        string documentId,
        string? documentName,
        string? correlationId)
    {
        var md5List = allDetectedMissingFonts.Values
            .Where(f => !string.IsNullOrEmpty(f.Md5))
            .Select(f => f!.Md5!)
            .ToList();
        if (md5List.Count > 0)
        {
            _detectedMissingFontMd5s = md5List;
            _missingFontDetectedAuditEmitted = true;
            EmitPluginAuditEvent(PluginAuditEventHelper.BuildMissingFontDetectedEvent(
                requestFrom,
                md5List,
                documentId,
                documentName,
                correlationId,
                GetLinkedProjectIdForAudit()));
        }
    }
}
