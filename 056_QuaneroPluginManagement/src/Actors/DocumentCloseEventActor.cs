/*
 * Handles DOCUMENT_CLOSE plugin events that arrive as ZeroMQ messages and records which activated
 * fonts the closed document uses. For the iWork desktop plugin type, it reads font names and a
 * file identifier from the archive and sends activated fonts with MD5s to the SaveDocumentMetadata
 * GraphQL call. For every other supported plugin type, it builds a dictionary of InternalFontData
 * keyed by PostScript name and runs it through several steps: identity merge from stored
 * DocumentFontsData, the activation filter, activation-context fallback, catalog enrichment and
 * CustomerId stamping. That result is then serialized and written into the document as slug data
 * through the helper service. The steps mutate the same dictionary entries in place, and most of
 * them skip fonts that already have complete slug identity, so their order decides which source
 * wins. Both paths end with optional temporary-font deactivation and an audit event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Audit.Contracts.Models;
using static Quanero.Audit.Contracts.ActorMessages.AuditActorMessages;
using Quanero.Audit.Services;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.GraphQlClient.Interfaces;
using Quanero.GraphQLClient.Contracts.Inputs;
using Quanero.GraphQLClient.Contracts.Models;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;
using Quanero.IWorkIntegration.Services.Interfaces;
using Quanero.PluginManagement.Contracts.Configurations;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Helpers;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Helpers;
using Quanero.PluginManagement.PluginProcessors;
using Quanero.PluginManagement.Services;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;
using Quanero.Shareable.Core.Extensions;
using Quanero.Logger.Contracts;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.PluginManagement.Actors;

/// <summary>
/// This constructor registers a single handler, for ZeroMqMessageReceived. All collaborators are
/// injected or built once in the constructor, so no per-message state is kept in fields.
/// </summary>
public class DocumentCloseEventActor : PluginEventActorBase
{
    /// <summary>
    /// The same indented settings are used for the slug JSON written into the document and for
    /// logging the GraphQL input, so the written slug text is indented too.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions { WriteIndented = true };

    private readonly IDocumentMetaDataHelper _documentMetaDataHelper;
    private readonly IPluginEventsProcessingHelper _pluginEventsProcessingHelper;
    private readonly PluginProcessorFactory _pluginProcessorFactory;
    private readonly FontActivationClient _fontActivationClient;
    private readonly HelperServiceClient _helperServiceClient;
    /// <summary>
    /// Read through CurrentValue at each use, so a changed DeactivateOnDocumentClose setting takes
    /// effect on the next close event.
    /// </summary>
    private readonly IOptionsMonitor<PluginManagementConfiguration> _configurationMonitor;
    private readonly IWorkDocumentDetector _documentDetector;
    private readonly IDocumentIdentifierExtractor _identifierExtractor;
    private readonly IGqlClient _gqlClient;
    private readonly IBuildInfo _buildInfo;
    private readonly ILogContext _logContext;
    /// <summary>
    /// Resolved once in the constructor. Every database Ask and DocumentFontsData lookup in this
    /// actor goes through this reference.
    /// </summary>
    private readonly IActorRef _crudDbActor;
    /// <summary>
    /// Receives audit events with Tell only, so a slow audit worker never delays close handling.
    /// </summary>
    private readonly IActorRef _auditEventWorker;

    /// <summary>
    /// The constructor builds its own processor graph instead of receiving processors. This keeps
    /// the four content processors on one FontDataService that shares this actor's helper-service
    /// client and Logger.
    /// </summary>
    public DocumentCloseEventActor(
        IZeroMqClient zeroMqClient,
        IActorRef helperServiceBridgeSupervisor,
        IActorRef fontSyncSupervisor,
        IActorRef auditEventWorker,
        IDocumentMetaDataHelper documentMetaDataHelper,
        IPluginEventsProcessingHelper pluginEventsProcessingHelper,
        IWorkDocumentMetadataCache iWorkMetadataCache,
        IWorkDocumentDetector documentDetector,
        IDocumentIdentifierExtractor identifierExtractor,
        IGqlClient gqlClient,
        IBuildInfo buildInfo,
        ILoggerFactory loggerFactory,
        IOptionsMonitor<PluginManagementConfiguration> configuration,
        ILogContext logContext,
        IActorDependencyResolver actorDependencyResolver,
        IVariableFontDetector variableFontDetector) : base(zeroMqClient)
    {
        _documentMetaDataHelper = documentMetaDataHelper;
        _pluginEventsProcessingHelper = pluginEventsProcessingHelper;
        _configurationMonitor = configuration;
        _documentDetector = documentDetector;
        _identifierExtractor = identifierExtractor;
        _gqlClient = gqlClient;
        _buildInfo = buildInfo;
        _logContext = logContext;
        _auditEventWorker = auditEventWorker;
        // The CRUD actor is looked up from the resolver here rather than passed in like the other
        // actor references.
        _crudDbActor = actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDatabaseActor1);
        // Both clients wrap supervisor actor references and log through this actor's Logger, so
        // their messages appear under this actor.
        _helperServiceClient = new HelperServiceClient(helperServiceBridgeSupervisor, Logger);
        _fontActivationClient = new FontActivationClient(fontSyncSupervisor, Logger);
        // A single FontDataService instance is shared by the next four processors. It reaches the
        // helper service through _helperServiceClient.
        var fontDataService = new FontDataService(_helperServiceClient, Logger, variableFontDetector);
        var inDesignFontProcessor = new InDesignFontProcessor(fontDataService);
        var photoshopFontProcessor = new PhotoshopFontProcessor(fontDataService);
        var afterEffectsProcessor = new AfterEffectsFontProcessor(fontDataService);
        var illustratorProcessor = new Quanero.PluginManagement.PluginProcessors.IllustratorFontProcessor(fontDataService);
        // The iWork processor reads from the metadata cache and gets its own typed logger. It does
        // not use fontDataService.
        var iWorkFontProcessor = new IWorkFontProcessor(iWorkMetadataCache, loggerFactory.CreateLogger<IWorkFontProcessor>());
        // Maps a PluginType to its processor. The handler catches NotSupportedException from
        // GetProcessor for types the factory does not cover.
        _pluginProcessorFactory = new PluginProcessorFactory(inDesignFontProcessor, photoshopFontProcessor, afterEffectsProcessor, illustratorProcessor, iWorkFontProcessor);

        // With ReceiveAsync, Akka.NET holds the mailbox until the returned task completes. Close
        // events for this actor are therefore handled one at a time, including every await and the
        // Windows delay inside.
        ReceiveAsync<ZeroMqMessageReceived>(HandleDocumentClose);
    }

    /// <summary>
    /// Parsing runs before the try block. An exception from parsing or context extraction is not
    /// logged by the catch at the end and instead reaches the actor's supervision.
    /// </summary>
    private async Task HandleDocumentClose(ZeroMqMessageReceived msg)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Document-close font deactivation", DateTime.UtcNow, msg.CorrelationId ?? "N/A");

        Logger.Info("[DocumentCloseEventActor]: DOCUMENT_CLOSE event received: CorrelationId={0}, RawData='{1}'",
            msg.CorrelationId, msg.Data);

        // The parsed message is kept whole because the iWork branch, metadata lookups and
        // deactivation all read fields from it beyond the extracted tuple.
        var pluginMessage = MessageParsingService.ParsePluginEventMessage(msg, Logger);
        MessageParsingService.LogParsedPluginMessage(pluginMessage, Logger);
        var (correlationId, senderId, pluginType, documentPath, fonts) =
            MessageParsingService.ExtractPluginMessageContext(pluginMessage, Logger);

        try
        {
            // A missing path ends the event with only a warning: no reply, no slug write and no
            // temporary-font deactivation.
            if (string.IsNullOrEmpty(documentPath))
            {
                Logger.Warning("No document path found in DOCUMENT_CLOSE event from {0}, CorrelationId: {CorrelationId}", 
                    senderId, correlationId);
                return;
            }

            // The iWork branch never reaches the processor factory or the slug write below. Its
            // fonts go to the GraphQL API instead of into the document.
            if (pluginType == PluginType.IWorkDesktop)
            {
                try
                {
                    await HandleIWorkDocumentCloseAsync(pluginMessage);
                    await DeactivateTemporaryFontsIfEnabledAsync(pluginMessage);
                    Logger.Info("[iWork] DOCUMENT_CLOSE processing completed for document: {0}, CorrelationId: {CorrelationId}",
                        documentPath, correlationId);
                }
                finally
                {
                    // Runs in finally, so a deferred APP_CLOSE is still forwarded when metadata
                    // saving or deactivation throws. That exception then continues to the outer
                    // catch and is logged there.
                    if (pluginMessage.TriggerAppCloseAfter)
                    {
                        ForwardAppCloseToSupervisor(pluginMessage);
                    }
                }
                // Returning here skips the generic workflow-completed log. The iWork completion is
                // logged inside the try above.
                return;
            }

            Logger.Info("Processing DOCUMENT_CLOSE for document: {0} and Type: {1}, CorrelationId: {CorrelationId}",
                documentPath, pluginType, correlationId);

            IPluginFontProcessor processor;
            try
            {
                // Only the factory decides support. The document path has already passed the null
                // or empty check above.
                processor = _pluginProcessorFactory.GetProcessor(pluginType);
            }
            catch (NotSupportedException ex)
            {
                Logger.Warning("{Message}, CorrelationId: {CorrelationId}", ex.Message, correlationId);
                // Sends the sender an ErrorResponse and stops. Deactivation of temporary fonts is
                // not attempted for an unsupported type.
                SendResponse("DOCUMENT_OPENED_RESPONSE", senderId, correlationId,
                    new ErrorResponse("Unknown plugin type for sender", ""));
                return;
            }

            // Step 1: Extract PostScript names from document
            var (fontsByPostScriptName, _) = await processor.ProcessFontsAsync(documentPath, correlationId, pluginMessage.TotalFonts, fonts);
            
            // Log how many PostScript names were extracted
            Logger.Info("Font processing complete. Remaining fonts: {0}, CorrelationId: {CorrelationId}", 
                fontsByPostScriptName.Count, correlationId);

            // Get shared metadata once and reuse for activation queries and local metadata enrichment.
            var pluginMetaData = _documentMetaDataHelper.GetPluginMetaData(pluginMessage);
            // Document and plugin metadata are fetched once for the slug path.
            // DeactivateTemporaryFontsIfEnabledAsync fetches both again on its own.
            var documentMetaData = await _documentMetaDataHelper.GetDocumentMetaDataAsync(pluginMessage);
            // Stored DocumentFontsData rows for this app and document, keyed by PostScript name.
            // They are passed to both the precedence step and enrichment, so enrichment does not
            // repeat this query.
            var docFontsByPsName = await _pluginEventsProcessingHelper.DocumentFontsOpsHelper
                .GetDocumentFontsDataByDocAsync(_crudDbActor, pluginMetaData.AppId, documentMetaData.DocId);

            // Runs before the activation filter. MD5s merged here from DocumentFontsData can then
            // take part in the activation lookup and the later fallback.
            ApplyCloseVariationIdentityPrecedence(fontsByPostScriptName, docFontsByPsName, documentPath, documentMetaData.DocId);

            // Step 2: Query database for activation records
            Logger.Info("Querying database for font activation records (DOCUMENT_CLOSE)..., CorrelationId: {CorrelationId}", 
                correlationId);
            // The variable is reassigned to the filter's result. Fonts without an activation
            // record drop out and are neither enriched nor written into the slug.
            fontsByPostScriptName = await _fontActivationClient.FilterToActivatedFontsOnlyAsync(fontsByPostScriptName);
            
            // Step 3: Log how many activated fonts remain
            Logger.Info("After activation filter: {0} activated fonts remaining, CorrelationId: {CorrelationId}", 
                fontsByPostScriptName.Count, correlationId);

            // Step 2.5: Activation-context variation fallback
            // When DocumentFontsData lacks slug identity, recover StyleId/Md5/Is3pf from the
            // stored ActivationContext on the FontActivationRecord.
            await ApplyActivationContextVariationFallbackAsync(fontsByPostScriptName, documentPath, documentMetaData.DocId);

            // Passes the rows loaded above. Catalog enrichment only touches fonts that still lack
            // complete slug identity after the precedence and fallback steps.
            await EnrichFontsFromLocalMetadataAsync(fontsByPostScriptName, pluginMetaData, documentMetaData, docFontsByPsName);

            // Stamping comes after enrichment and fallback because those steps can be the first to
            // set Is3pf to true. That flag is what stamping checks.
            StampCustomerIdOnThirdPartyFonts(fontsByPostScriptName);

            // Step 4: Convert merged data to slug and write to document
            var mergedFontData  = fontsByPostScriptName.Values.ToList();
            // Serializes only the dictionary values, as a JSON array. PostScript-name keys are not
            // written separately, and element order follows the dictionary's enumeration.
            var slugDataJson = JsonSerializer.Serialize(mergedFontData, _jsonOptions);

            Logger.Info("Merged font data ready for writing ({0} fonts): {1}, CorrelationId: {CorrelationId}", 
                fontsByPostScriptName.Count, slugDataJson, correlationId);
                
            // Step 5: Write data to document
            if (fontsByPostScriptName.Count > 0)
            {
                // Apply Windows-specific slug write delay to prevent race conditions with in-flight
                // plugin metadata saves on document close.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    Logger.Info("Applying Windows slug write delay, CorrelationId: {CorrelationId}", correlationId);
                    // This delay blocks the actor's mailbox for its full length, because the
                    // handler is registered with ReceiveAsync.
                    await System.Threading.Tasks.Task.Delay(2000);
                }

                Logger.Info("Writing merged slug data to document: {0}, CorrelationId: {CorrelationId}", 
                        documentPath, correlationId);
                    
                // The helper call is bounded at thirty seconds. Its result decides only which log
                // line follows; nothing is retried.
                WriteSlugDataResponse writeResponse = await _helperServiceClient.RequestWriteSlugDataAsync(documentPath, slugDataJson, TimeSpan.FromSeconds(30));
                    
                if (writeResponse.Success)
                {
                    Logger.Info("Successfully wrote slug data to document: {0}, CorrelationId: {CorrelationId}", 
                            documentPath, correlationId);
                }
                else
                {
                    // A failed write is only logged. Processing continues to temporary-font
                    // deactivation as on success.
                    Logger.Warning("Failed to write slug data to {0}: {1}, CorrelationId: {CorrelationId}",
                            documentPath, writeResponse.ErrorMessage, correlationId ?? "N/A");
                }
            }
            else
            {
                // When no activated fonts remain, nothing is written, so any slug already in the
                // document stays as it is, and deactivation still runs.
                Logger.Warning("No font data to write for document: {0}, CorrelationId: {CorrelationId}", 
                    documentPath, correlationId ?? "N/A");
            }

            // Deactivation runs after the slug write. An exception in any earlier step jumps to
            // the catch and skips it.
            await DeactivateTemporaryFontsIfEnabledAsync(pluginMessage);

            Logger.Info("Workflow {WorkflowName} completed. DOCUMENT_CLOSE processing completed for document: {documentPath} at {Timestamp}, CorrelationId: {CorrelationId}",
                "Document-close font deactivation", documentPath, DateTime.UtcNow, msg.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            // Catches all failures in both branches and only logs them. No error response is sent
            // to the plugin from here.
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing DOCUMENT_CLOSE event - {Reason}, CorrelationId: {CorrelationId}",
                "Document-close font deactivation", DateTime.UtcNow, ex.Message, msg.CorrelationId ?? "N/A");
        }
    }

    /// <summary>
    /// Fills missing MD5, StyleId, Is3pf, family and FontSenseId hints in place. It first merges
    /// DocumentFontsData, then matches each remaining font against catalog metadata variations that
    /// share its MD5.
    /// </summary>
    private async Task EnrichFontsFromLocalMetadataAsync(
        Dictionary<string, InternalFontData> fonts,
        PluginMetaData pluginMetaData,
        DocumentMetaData documentMetaData,
        IReadOnlyDictionary<string, DocumentFontsData>? docFontsByPsName = null)
    {
        // An empty dictionary causes no database queries at all.
        if (fonts.Count == 0) return;

        // When the caller passes no rows, which is how the iWork path calls this, the rows are
        // loaded here.
        var docFontsHints = docFontsByPsName ?? await _pluginEventsProcessingHelper.DocumentFontsOpsHelper
            .GetDocumentFontsDataByDocAsync(_crudDbActor, pluginMetaData.AppId, documentMetaData.DocId);
        // The merge runs before MD5s are collected, so MD5s that come only from DocumentFontsData
        // are included in the catalog query.
        MergeDocumentFontsDataHints(fonts, docFontsHints);

        // For fonts with MD5s "a", "a", "" and "b", this yields ["a", "b"]: empties are dropped
        // and duplicates collapse.
        var md5s = fonts.Values
            .Select(f => f.Md5)
            .Where(md5 => !string.IsNullOrEmpty(md5))
            .Distinct()
            .ToArray();

        if (md5s.Length == 0)
        {
            Logger.Info("[DOCUMENT_CLOSE] No MD5 values available for catalog enrichment");
            return;
        }

        // Null means the catalog query failed or timed out. Fonts are then left with whatever
        // hints they already had.
        var catalogByMd5 = await FetchCloseCatalogByMd5Async(md5s);
        if (catalogByMd5 is null) return;

        // Count runs TryEnrichCloseFontFromCatalog on every font for its side effect. It counts
        // only the fonts that actually received catalog hints.
        var enrichedCount = fonts.Values.Count(font => TryEnrichCloseFontFromCatalog(font, catalogByMd5));
        Logger.Info("[DOCUMENT_CLOSE] Enriched {0}/{1} fonts from variation-aware local metadata cache",
            enrichedCount, fonts.Count);
    }

    /// <summary>
    /// Copies DocumentFontsData hints onto fonts whose slug identity is incomplete, matching each
    /// font by its dictionary key.
    /// </summary>
    private static void MergeDocumentFontsDataHints(
        Dictionary<string, InternalFontData> fonts,
        IReadOnlyDictionary<string, DocumentFontsData> docFontsByPsName)
    {
        foreach (var kvp in fonts)
        {
            if (VariationIdentityHelper.HasCompleteSlugIdentity(kvp.Value))
                continue;

            if (docFontsByPsName.TryGetValue(kvp.Key, out var docFonts))
                DocumentFontsDataVariationHelper.MergeHints(kvp.Value, docFonts);
        }
    }

    /// <summary>
    /// Asks the CRUD actor with a five-second timeout. An Ask failure and an exception carried in
    /// the response both return null, so the caller skips enrichment instead of throwing.
    /// </summary>
    private async Task<ILookup<string, FontMetaData>?> FetchCloseCatalogByMd5Async(string[] md5s)
    {
        GetAllFontMetaDataByMd5sResponse response;
        try
        {
            response = await Akka.Actor.Futures.Ask<GetAllFontMetaDataByMd5sResponse>(
                _crudDbActor,
                new GetAllFontMetaDataByMd5sMessage(md5s),
                TimeSpan.FromSeconds(5));
        }
        catch (Exception ex)
        {
            Logger.Warning("[DOCUMENT_CLOSE] Catalog metadata enrichment failed (timeout/ask): {0}", ex.Message);
            return null;
        }

        if (response.Exception is not null)
        {
            Logger.Warning("[DOCUMENT_CLOSE] Catalog metadata DB query error: {0}", response.Exception.Message);
            return null;
        }

        // Groups every returned variation by FontMd5. One MD5 can map to several catalog entries,
        // for example differing by StyleId or Is3pf.
        return response.AllVariations.ToLookup(meta => meta.FontMd5);
    }

    /// <summary>
    /// Returns true only when catalog hints were applied. Fonts with complete identity, no MD5, a
    /// stale StyleId or no selectable variation return false and stay unchanged.
    /// </summary>
    private bool TryEnrichCloseFontFromCatalog(
        InternalFontData font,
        ILookup<string, FontMetaData> catalogByMd5)
    {
        if (VariationIdentityHelper.HasCompleteSlugIdentity(font))
            return false;
        if (string.IsNullOrEmpty(font.Md5))
            return false;

        // An ILookup yields an empty sequence for an MD5 not in the catalog, so this array is
        // empty rather than null.
        var variations = catalogByMd5[font.Md5].ToArray();

        // Avoid clobbering a caller's StyleId when no catalog variation actually matches it:
        // leave the existing value in place rather than replacing it with an unrelated
        // variation's StyleId. Only skip when the caller's StyleId is non-null AND the
        // StyleId lookup returns no match. Genuine absence and non-StyleId hint paths
        // still fall through to SelectBestVariation.
        if (!string.IsNullOrEmpty(font.StyleId)
            && variations.Length > 0
            && VariationIdentityHelper.MatchByStyleId(variations, font.StyleId).Count == 0)
        {
            Logger.Warning(
                "[DOCUMENT_CLOSE] Stale StyleId preserved: PsName={0}, StyleId={1}, Md5={2} — no catalog match",
                font.PostScriptName ?? "null",
                font.StyleId,
                font.Md5);
            return false;
        }

        // When variations is empty, the outcome is left to SelectBestVariation. A null result is
        // turned into false below.
        var meta = FontMetaDataVariationHelper.SelectBestVariation(
            variations,
            font.PostScriptName,
            font.Is3pf,
            font.StyleId);

        // Candidate details are logged only when the MD5 is ambiguous, meaning more than one
        // catalog variation shares it.
        if (variations.Length > 1)
        {
            Logger.Info(
                "[DOCUMENT-CLOSE-VARIATION] PsName={0}, MD5={1}: {2} cached candidate(s) [{3}]; hints StyleId={4}, Is3pf={5}",
                font.PostScriptName ?? "null",
                font.Md5,
                variations.Length,
                FontMetaDataVariationHelper.FormatVariationSummaryForLog(variations),
                font.StyleId ?? "null",
                font.Is3pf?.ToString() ?? "null");
        }

        // A null selection is warned about only when several candidates existed. A font whose MD5
        // has no catalog entry returns false silently.
        if (meta == null)
        {
            if (variations.Length > 1)
            {
                Logger.Warning(
                    "[DOCUMENT-CLOSE-VARIATION] Skipping slug hint enrichment for PsName={0}, MD5={1} — no unambiguous catalog match",
                    font.PostScriptName ?? "null",
                    font.Md5);
            }
            return false;
        }

        if (variations.Length > 1)
        {
            Logger.Info(
                "[DOCUMENT-CLOSE-VARIATION] Selected for slug PsName={0}, MD5={1} → Is3pf={2}, StyleId={3}, Accesses=[{4}]",
                font.PostScriptName ?? "null",
                font.Md5,
                meta.Is3pf,
                meta.StyleId ?? "",
                string.Join(", ", meta.Accesses));
        }

        // Applied only after a variation has been chosen, so hints always come from a single
        // catalog entry.
        ApplyCatalogMetadataHints(font, meta);
        return true;
    }

    /// <summary>
    /// Fills only values the font lacks and never replaces an existing one. For example, StyleId ""
    /// becomes meta.StyleId, while Is3pf false stays false. When called from
    /// TryEnrichCloseFontFromCatalog the Md5 is already non-empty, so the Md5 line leaves it
    /// unchanged there.
    /// </summary>
    private static void ApplyCatalogMetadataHints(InternalFontData font, FontMetaData meta)
    {
        font.Md5 ??= meta.FontMd5;
        if (string.IsNullOrEmpty(font.StyleId))
            font.StyleId = meta.StyleId;
        if (font.Is3pf == null)
            font.Is3pf = meta.Is3pf;
        // Family and FontSenseId use ??=, so an empty string is kept. StyleId above uses
        // IsNullOrEmpty, so an empty string is replaced.
        font.Family ??= meta.FamilyName;
        font.FontSenseId ??= meta.FontSenseId;
    }

    /// <summary>
    /// Called at the end of both the iWork and the generic paths. It reloads plugin and document
    /// metadata, asks the helper to deactivate this document's temporary fonts, and reports them in
    /// an audit event.
    /// </summary>
    private async System.Threading.Tasks.Task DeactivateTemporaryFontsIfEnabledAsync(PluginDocEventMessage pluginMessage)
    {
        if (!_configurationMonitor.CurrentValue.DeactivateOnDocumentClose)
        {
            Logger.Info("[HandleDocumentClose]: DeactivateOnDocumentClose is disabled, skipping temporary fonts deactivation");
            return;
        }

        var pluginMetaData = _documentMetaDataHelper.GetPluginMetaData(pluginMessage);
        var documentMetaData = await _documentMetaDataHelper.GetDocumentMetaDataAsync(pluginMessage);

        Logger.Info("[HandleDocumentClose]: DeactivateOnDocumentClose is enabled, processing temporary fonts deactivation for docId={0}", documentMetaData.DocId);

        // The returned collection feeds deactivatedFontMd5s in the audit event. Its count decides
        // whether any audit event is sent.
        var autoDeactivatedFonts = await _pluginEventsProcessingHelper.ProcessForTemporaryFontsDeactivationAsync(pluginMetaData.AppId, documentMetaData.DocId);

        // Send audit event only when fonts are actually deactivated
        if (autoDeactivatedFonts.Count > 0)
        {
            // A close message without a correlation id gets a fresh GUID, so the audit event still
            // carries an identifier.
            var correlationId = pluginMessage.CorrelationId ?? Guid.NewGuid().ToString();
            AuditEvent auditEvent = PluginAuditEventHelper.BuildAutoFontsDeactivatedEvent(
                senderId: pluginMessage.SenderId,
                deactivatedFontMd5s: autoDeactivatedFonts.ToArray(),
                correlationId: correlationId,
                documentId: documentMetaData.DocId,
                documentName: pluginMessage.DocumentName,
                appName: pluginMetaData.AppName,
                appVersion: pluginMetaData.AppVersion,
                pluginVersion: pluginMetaData.PluginVersion);

            // Fire-and-forget: a failure in the audit worker does not affect close handling.
            _auditEventWorker.Tell(new SendAuditEvent(auditEvent));
        }
    }

    /// <summary>
    /// Handles DOCUMENT_CLOSE events for iWork (Pages/Numbers/Keynote) documents.
    /// Extracts fonts from the iWork document and sends them to SaveDocumentMetadata API
    /// with type "iworks-" followed by the lower-cased sender id.
    /// </summary>
    private async System.Threading.Tasks.Task HandleIWorkDocumentCloseAsync(PluginDocEventMessage pluginMessage)
    {
        // The caller has already checked that this path is not null or empty.
        var documentPath = pluginMessage.DocumentPath;

        // A missing SenderId becomes an empty string, which makes the GraphQL type just "iworks-".
        var requestFrom = pluginMessage.SenderId ?? string.Empty;

        Logger.Info("[iWork] SaveDocumentMetadata flow started for: {0}", documentPath);

        // Step 1: Extract fonts and identifier from the iWork archive
        var fontsTask = _documentDetector.ExtractFontsAsync(documentPath);
        // Font extraction and identifier extraction run concurrently. If either throws, WhenAll
        // rethrows, and the caller's finally still forwards any deferred APP_CLOSE.
        var identifierTask = _identifierExtractor.ExtractIdentifierAsync(documentPath);
        await System.Threading.Tasks.Task.WhenAll(fontsTask, identifierTask);

        // Result does not block here, because WhenAll has already awaited both tasks.
        var fonts = fontsTask.Result;
        var fileIdentifier = identifierTask.Result;

        // No fonts or no identifier ends the flow before any database or API call.
        if (fonts.Count == 0)
        {
            Logger.Info("[iWork] No fonts found in document, skipping SaveDocumentMetadata: {0}", documentPath);
            return;
        }

        if (string.IsNullOrEmpty(fileIdentifier))
        {
            Logger.Warning("[iWork] Could not extract fileIdentifier, skipping SaveDocumentMetadata: {0}", documentPath);
            return;
        }

        Logger.Info("[iWork] Extracted {0} fonts and fileIdentifier={1} from: {2}", fonts.Count, fileIdentifier, documentPath);

        // Step 2: Filter to only fonts that are currently activated by the designer
        var fontsByPostScriptName = new Dictionary<string, InternalFontData>(StringComparer.OrdinalIgnoreCase);
        // The dictionary ignores case, so names like "Foo-Bold" and "foo-bold" collapse into one
        // entry. Each entry starts with only a PostScript name; MD5 and other hints come from
        // later steps.
        foreach (var fontName in fonts)
        {
            fontsByPostScriptName[fontName] = new InternalFontData { PostScriptName = fontName };
        }

        // Only fonts with activation records remain. Unlike the generic path, no DocumentFontsData
        // precedence or activation-context fallback runs here.
        var activatedFonts = await _fontActivationClient.FilterToActivatedFontsOnlyAsync(fontsByPostScriptName);
        var pluginMetaData = _documentMetaDataHelper.GetPluginMetaData(pluginMessage);
        var documentMetaData = await _documentMetaDataHelper.GetDocumentMetaDataAsync(pluginMessage);
        // These rows are used only by ShouldSkipSaveDocumentMetadata. The enrichment call below
        // receives no rows and loads the same data itself.
        var docFontsByPsName = await _pluginEventsProcessingHelper.DocumentFontsOpsHelper
            .GetDocumentFontsDataByDocAsync(_crudDbActor, pluginMetaData.AppId, documentMetaData.DocId);
        await EnrichFontsFromLocalMetadataAsync(activatedFonts, pluginMetaData, documentMetaData);
        // Stamping must follow enrichment, since only fonts with Is3pf true receive the
        // CustomerId.
        StampCustomerIdOnThirdPartyFonts(activatedFonts);

        // Step 3: Build font info list (only fonts with MD5), then send to API
        var fontsWithMd5 = activatedFonts.Values
            .Where(f => !string.IsNullOrEmpty(f.Md5))
            .ToList();

        // Fonts without an MD5 after enrichment are never sent, because the API input needs one
        // per font.
        if (fontsWithMd5.Count == 0)
        {
            Logger.Info("[iWork] No activated fonts with MD5 found, skipping SaveDocumentMetadata: {0}", documentPath);
            return;
        }

        // A designer without an active subscription may merely open the document and
        // close it — that triggers DOCUMENT_CLOSE before any valid typeface activation
        // exists, so the DB has no DocumentFontsData rows and the close-time activated
        // set is synthetic (no Is3pf, no family, no foundry). Persisting that synthetic
        // set would be misleading, so skip SaveDocumentMetadata in that case rather
        // than corrupt the document's font metadata.
        if (ShouldSkipSaveDocumentMetadata(docFontsByPsName, fontsWithMd5))
        {
            Logger.Warning(
                "[iWork] Skipping SaveDocumentMetadata for {0}: no prior document-open data and insufficient font enrichment (likely false close during open)",
                documentPath);
            return;
        }

        Logger.Info("[iWork] Sending {0} activated fonts (with MD5) to SaveDocumentMetadata API", fontsWithMd5.Count);

        // The null-forgiving operators rely on earlier steps: each entry was created with a
        // PostScript name, and the filter above kept only non-empty MD5s. A missing family or
        // FontSenseId is sent as an empty string.
        var fontsInfo = fontsWithMd5.Select(f => new SaveDocumentMetadataFontInput(
            PsName: f.PostScriptName!,
            Md5: f.Md5!,
            FamilyName: f.Family ?? "",
            FontSenseId: f.FontSenseId ?? "",
            Format: f.FontType,
            Version: f.Version,
            Is3pf: f.Is3pf,
            CustomerId: f.CustomerId,
            StyleId: f.StyleId
        )).ToList();

        // For a sender id "Abc", the type is "iworks-abc". Lower-casing uses invariant culture, so
        // the result does not depend on the machine's locale.
        var type = "iworks-" + requestFrom.ToLowerInvariant();
        // The version sent is this application's build version, not the plugin's or the document
        // app's.
        var version = _buildInfo.AppVersion.ToString();

        // Fetch existing documentProjectId (best-effort — failure is non-fatal)
        string? documentProjectId = null;
        // Any exception or unsuccessful response leaves documentProjectId null. The save below
        // still proceeds.
        try
        {
            var existingMeta = await _gqlClient.GetDocumentMetadataAsync(new DocumentMetadataInput(fileIdentifier));
            if (existingMeta.Success)
            {
                documentProjectId = existingMeta.Metadata?.DocumentProjectId;
            }
            else
            {
                // Each error becomes "[Code] Message", and several errors are joined with "; ". A
                // null error list is reported as "unknown error".
                var err1 = existingMeta.Errors != null
                    ? string.Join("; ", existingMeta.Errors.Select(e => $"[{e.Code}] {e.Message}"))
                    : "unknown error";
                Logger.Warning(
                    "[iWork] GetDocumentMetadata returned Success=false for fileIdentifier={0}: {1}; proceeding with documentProjectId=null",
                    fileIdentifier,
                    err1);
            }
        }
        catch (Exception ex)
        {
            Logger.Warning(ex, "[iWork] Failed to fetch existing document metadata for fileIdentifier={0}; proceeding with documentProjectId=null", fileIdentifier);
        }

        // documentProjectId is whatever the lookup above produced, which may be null.
        var apiInput = new SaveDocumentMetadataInput(
            fileIdentifier: fileIdentifier,
            fonts: fontsInfo,
            type: type,
            version: version,
            documentProjectId: documentProjectId
        );

        // API failures are logged and not rethrown, so the caller still runs temporary-font
        // deactivation afterwards.
        try
        {
            // The full input, including every font, is serialized into the log before the call.
            Logger.Info("[iWork] Sending SaveDocumentMetadata request to API: {0}", JsonSerializer.Serialize(apiInput, _jsonOptions));
            var response = await _gqlClient.SaveDocumentMetadataAsync(apiInput);
            if (response.Success)
            {
                Logger.Info("[iWork] SaveDocumentMetadata succeeded for fileIdentifier={0}, fonts={1}",
                    fileIdentifier, fontsWithMd5.Count);
            }
            else
            {
                var err2 = response.Errors != null
                    ? string.Join("; ", response.Errors.Select(e => $"[{e.Code}] {e.Message}"))
                    : "unknown error";
                Logger.Warning("[iWork] SaveDocumentMetadata returned errors for fileIdentifier={0}: {1}",
                    fileIdentifier, err2);
            }
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "[iWork] SaveDocumentMetadata API call failed for fileIdentifier={0}", fileIdentifier);
        }
    }

    /// <summary>
    /// Returns true only when there are no stored DocumentFontsData rows and no font carries Is3pf
    /// true, a family or a FontSenseId. For example, with no rows and two fonts whose Is3pf is null
    /// and whose hints are empty, it returns true; if one font has Is3pf true, it returns false.
    /// Is3pf false counts as no evidence.
    /// </summary>
    private static bool ShouldSkipSaveDocumentMetadata(
        IReadOnlyDictionary<string, DocumentFontsData> docFontsByPsName,
        List<InternalFontData> fontsWithMd5)
    {
        // Any stored DocumentFontsData row for the document is enough to allow the save, whatever
        // the fonts' hints are.
        if (docFontsByPsName.Count > 0)
            return false;

        // The close-time activated set is synthetic when all Is3pf flags are unset and
        // no family/FontSenseId hints were merged — i.e. nothing beyond
        // the raw archive PostScript names backs the activation.
        return !fontsWithMd5.Exists(f => f.Is3pf == true || !string.IsNullOrEmpty(f.Family) || !string.IsNullOrEmpty(f.FontSenseId));
    }

    /// <summary>
    /// Forwards a deferred APP_CLOSE to the parent actor.
    /// </summary>
    private void ForwardAppCloseToSupervisor(PluginDocEventMessage pluginMessage)
    {
        // AppId takes priority. SenderId is used only when AppId is null, and the chosen value is
        // both the synthetic message's sender and the appId field.
        var senderId = pluginMessage.AppId ?? pluginMessage.SenderId;
        var appName = pluginMessage.AppName ?? "iWork";
        // Missing name, version and plugin version are replaced with fixed defaults, so the
        // APP_CLOSE payload always has all four fields.
        var data = JsonSerializer.Serialize(new
        {
            appId = senderId,
            name = appName,
            version = pluginMessage.AppVersion ?? "0",
            pluginVersion = pluginMessage.PluginVersion ?? "1.0"
        });

        // The synthetic event gets its own new correlation id, so it is not linked in logs to the
        // close event that triggered it.
        var synthetic = new ZeroMqMessageReceived(
            SenderId: senderId,
            EventType: "APP_CLOSE",
            CorrelationId: Guid.NewGuid().ToString(),
            Data: data,
            ReceivedAt: DateTime.UtcNow);

        Logger.Info("[iWork] Forwarding deferred APP_CLOSE for {0} (senderId={1})", appName, senderId);
        // The parent receives the event wrapped in ForwardMessage under the "APP_CLOSE" key, not
        // as a raw ZeroMQ message.
        Context.Parent.Tell(new ForwardMessage<ZeroMqMessageReceived>(
            "APP_CLOSE", synthetic));
    }

    /// <summary>
    /// Sets CustomerId only on fonts whose Is3pf is true. Fonts with null or false are untouched,
    /// and when no customer id is available no font is changed.
    /// </summary>
    private void StampCustomerIdOnThirdPartyFonts(Dictionary<string, InternalFontData> fonts)
    {
        var customerId = _logContext.CustomerId;
        if (string.IsNullOrEmpty(customerId))
        {
            Logger.Info("[DOCUMENT_CLOSE] No CustomerId available — skipping stamp");
            return;
        }

        int stamped = 0;
        foreach (var font in fonts.Values)
        {
            if (font.Is3pf == true)
            {
                font.CustomerId = customerId;
                stamped++;
            }
        }
        Logger.Info("Stamped CustomerId={0} on {1} third-party fonts", customerId, stamped);
    }

    /// <summary>
    /// Gives stored DocumentFontsData identity priority for fonts whose slug identity from the
    /// document is incomplete. It also logs where each font's identity came from.
    /// </summary>
    private void ApplyCloseVariationIdentityPrecedence(
        Dictionary<string, InternalFontData> fonts,
        IReadOnlyDictionary<string, DocumentFontsData> docFontsByPsName,
        string documentPath,
        string docId)
    {
        foreach (var kvp in fonts)
        {
            var font = kvp.Value;
            if (VariationIdentityHelper.HasCompleteSlugIdentity(font))
            {
                LogSlugIdentity(documentPath, docId, font, "ExistingSlug", "CompleteSlug");
                continue;
            }

            if (!docFontsByPsName.TryGetValue(kvp.Key, out var docFonts))
                continue;
            // A stored row with neither an MD5 nor a StyleId has nothing useful, so the font is
            // left for the activation-context fallback.
            if (string.IsNullOrEmpty(docFonts.FontMd5) && string.IsNullOrEmpty(docFonts.StyleId))
                continue;

            DocumentFontsDataVariationHelper.MergeHints(font, docFonts);
            // The reason is checked after the merge. "SlugMissingStyleId" therefore means the
            // StyleId is still empty even with the stored row's hints.
            var reason = string.IsNullOrEmpty(font.StyleId) ? "SlugMissingStyleId" : "SlugIncomplete";
            LogSlugIdentity(documentPath, docId, font, "DocumentFontsData", reason);
        }
    }

    /// <summary>
    /// Best-effort fallback for slug variation identity.
    /// When <see cref="DocumentFontsData"/> lacks StyleId/Md5/Is3pf, recover identity from the stored
    /// <see cref="FontActivationRecord.ActivationContext"/> of an activated record.
    /// </summary>
    private async System.Threading.Tasks.Task ApplyActivationContextVariationFallbackAsync(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        string documentPath,
        string docId)
    {
        // An empty dictionary causes no activation queries.
        if (fontsByPostScriptName.Count == 0) return;

        // Fonts with an MD5 are looked up by MD5. Fonts with only a PostScript name are looked up
        // by name. Fonts with neither are in no query and get no fallback.
        var fontsWithMd5 = fontsByPostScriptName.Values
            .Where(f => !string.IsNullOrEmpty(f.Md5))
            .ToList();
        var fontsWithPsNameOnly = fontsByPostScriptName.Values
            .Where(f => string.IsNullOrEmpty(f.Md5) && !string.IsNullOrEmpty(f.PostScriptName))
            .ToList();

        // At most two queries run, and only for the groups that are non-empty.
        var allResponses = await FetchActivationRecordsForFallbackAsync(fontsWithMd5, fontsWithPsNameOnly);
        // Both lookups' results are combined into one map, so a font can be found by MD5 or by
        // name in the same dictionary.
        var allActivationRecords = MergeActivationRecords(allResponses);

        foreach (var font in fontsByPostScriptName.Values)
            ApplyFallbackToFont(font, allActivationRecords, documentPath, docId);
    }

    private async System.Threading.Tasks.Task<System.Collections.Generic.List<GetFontActivationRecordsResponse>>
        FetchActivationRecordsForFallbackAsync(
            List<InternalFontData> fontsWithMd5,
            List<InternalFontData> fontsWithPsNameOnly)
    {
        // Responses from the client that are null are left out, so the merge sees only queries
        // that returned a result.
        var allResponses = new System.Collections.Generic.List<GetFontActivationRecordsResponse>();

        if (fontsWithMd5.Count > 0)
        {
            var response = await _fontActivationClient.QueryFontActivationRecordsAsync(
                fontsWithMd5,
                f => f.Md5,
                md5List => new GetFontActivationRecordsByMdFives(md5List),
                "MD5");
            if (response is not null)
                allResponses.Add(response);
        }

        if (fontsWithPsNameOnly.Count > 0)
        {
            var response = await _fontActivationClient.QueryFontActivationRecordsAsync(
                fontsWithPsNameOnly,
                f => f.PostScriptName,
                psNameList => new GetFontActivationRecordsByPsNames(psNameList),
                "PsName");
            if (response is not null)
                allResponses.Add(response);
        }

        return allResponses;
    }

    /// <summary>
    /// Combines the per-key record lists from all responses into one dictionary. If a key appears
    /// in more than one response, the later response replaces it. The MD5 response is added before
    /// the name response.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, IList<FontActivationRecord>> MergeActivationRecords(
        System.Collections.Generic.IEnumerable<GetFontActivationRecordsResponse> allResponses)
    {
        var allActivationRecords = new System.Collections.Generic.Dictionary<string, IList<FontActivationRecord>>();
        foreach (var response in allResponses)
        {
            if (response?.ActivationRecords == null) continue;
            foreach (var kvp in response.ActivationRecords)
                allActivationRecords[kvp.Key] = kvp.Value;
        }
        return allActivationRecords;
    }

    private void ApplyFallbackToFont(
        InternalFontData font,
        System.Collections.Generic.Dictionary<string, IList<FontActivationRecord>> allActivationRecords,
        string documentPath,
        string docId)
    {
        // Fonts that already have complete slug identity keep it and are not logged here.
        if (VariationIdentityHelper.HasCompleteSlugIdentity(font))
            return;

        var record = FindActivatedRecordForCloseFallback(font, allActivationRecords);
        if (record is null) return;

        // The MD5 is taken from the record only when the font has none. StyleId is likewise filled
        // only when empty and present in the activation context.
        font.Md5 ??= record.FontMd5;
        var ctx = ActivationContextHelper.GetVariation(record.ActivationContext);
        if (string.IsNullOrEmpty(font.StyleId) && !string.IsNullOrEmpty(ctx.StyleId))
            font.StyleId = ctx.StyleId;
        // Is3pf from the activation context replaces any existing value whenever the context has
        // one, unlike the fill-only-if-missing rule for MD5 and StyleId.
        if (ctx.Is3pf.HasValue)
            font.Is3pf = ctx.Is3pf;

        LogSlugIdentity(documentPath, docId, font, "ActivationFallback", "DocumentFontsDataMissing");
    }

    /// <summary>
    /// Looks by MD5 first and then by PostScript name, taking the first record in the Activated
    /// state. For example, if every record under the font's MD5 is deactivated, the name lookup is
    /// tried next.
    /// </summary>
    private static FontActivationRecord? FindActivatedRecordForCloseFallback(
        InternalFontData font,
        System.Collections.Generic.Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
    {
        if (!string.IsNullOrEmpty(font.Md5) && allActivationRecords.TryGetValue(font.Md5, out var recordsByMd5))
        {
            var activeByMd5 = recordsByMd5.FirstOrDefault(r => r.State == FontActivationState.Activated);
            if (activeByMd5 is not null) return activeByMd5;
        }

        if (!string.IsNullOrEmpty(font.PostScriptName)
            && allActivationRecords.TryGetValue(font.PostScriptName, out var recordsByPsName))
        {
            // Returns null when the name has records but none is activated.
            return recordsByPsName.FirstOrDefault(r => r.State == FontActivationState.Activated);
        }

        return null;
    }

    private void LogSlugIdentity(
        string documentPath,
        string docId,
        InternalFontData font,
        string slugIdentitySource,
        string slugIdentityReason)
    {
        // The message is pre-formatted with invariant culture and passed as one string, so these
        // values are not separate structured log properties.
        Logger.Info(
            string.Format(
                CultureInfo.InvariantCulture,
                "[DOCUMENT_CLOSE] SlugIdentity DocumentPath={0}, DocId={1}, PsName={2}, SlugIdentitySource={3}, SlugIdentityReason={4}, Md5={5}, StyleId={6}",
                documentPath,
                docId ?? "null",
                font.PostScriptName ?? "null",
                slugIdentitySource,
                slugIdentityReason,
                font.Md5 ?? "null",
                font.StyleId ?? "null"));
    }
}
