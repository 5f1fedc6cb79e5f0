using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Dispatch;
using Akka.Event;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.GraphQlClient.Interfaces;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Interfaces;
using Quanero.PluginManagement.PluginProcessors;
using Quanero.PluginManagement.Services;
using Quanero.Shareable.Actors;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.IWorkIntegration.Services.Interfaces;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Configurations;
using Quanero.PluginManagement.Contracts.Helpers;

namespace Quanero.PluginManagement.Actors;

/// <summary>
/// Actor responsible for handling DocumentOpenedEvent messages, parsing the document path,
/// determining which fonts are missing, and creating FetchMissingFontsParams.
/// 
/// Supports multi-response scenarios where a single DocumentOpenedEvent can trigger multiple
/// independent plugin operations:
/// - FontsInaccessible: Font activation errors during document opening
/// - FontsMissingWithMetaData: Fonts need to be fetched from database
/// - FontsOversynced: Loaded fonts that have been deactivated/released
/// - FontsActivatedByPlugin: Successfully activated fonts for plugin tracking
/// 
/// Flow: Always sends FontsMissingWithMetaData first (for dialog display/update), then sends
/// subsequent responses independently (no file lock management needed in this actor).
/// </summary>
public partial class DocumentOpenedEventActor :
    PluginEventActorBase,
    IWithUnboundedStash,
    IRequiresMessageQueue<IUnboundedDequeBasedMessageQueueSemantics>
{
    #region Private Fields

    private const string Unknown = "unknown";
    private readonly IActorRef _fontSyncSupervisor;
    private readonly IActorRef _auditEventWorker;
    private readonly IGqlClient _gqlClient;
    private readonly IProjectManagementContextProvider _projectManagementContextProvider;
    private readonly HelperServiceClient _helperServiceClient;
    private readonly IDocumentMetaDataHelper _documentMetaDataHelper;
    private readonly IPluginEventsProcessingHelper _pluginEventsProcessingHelper;
    private readonly IBatchedMetadataFetcher _batchedMetadataFetcher;
    private readonly IProjectFontValidator _projectFontValidator;
    private readonly IProjectFontResolver _projectFontResolver;
    private readonly IDocumentIdentifierExtractor _identifierExtractor;
    private readonly IWorkDocumentMetadataCache _iWorkMetadataCache;
    private readonly IUserAssetAccessService _userAssetAccessService;
    private readonly IVariableFontDetector _variableFontDetector;
    private readonly IDiscoverySearchClient _discoverySearchClient;
    private readonly PluginProcessorFactory _pluginProcessorFactory;
    private readonly int _metadataBatchSize;

    // Font activation states
    private Dictionary<string, FontProcessingState> _fontActivationStates;

    // Pending state for multi-response handling (cleared after all responses sent)
    private ProjectDocumentLinkResponse? _pendingProjectInfo;
    private FontProjectDetailsResponse? _pendingProjectDetails;
    private string? _pendingDocumentId;
    private ZeroMqMessageReceived? _pendingFontsMissingMsg;
    private Dictionary<string, InternalFontData>? _pendingFontsByPsName;
    private string? _pendingDocumentName;
    private string? _pendingDocumentPath;
    private DocumentMetaData? _pendingDocumentMetaData;
    private PluginMetaData? _pendingPluginMetaData;
    private FontInfo? _pendingAllFontsInfo;
    private List<InternalFontData>? _fontWithOnlyPsName;

    // Second stage: holds FetchMissingFontsParams until GraphQL font list returns (HasFontPs).
    private MissingAccessInfo? _pendingMissingAccessInfo;
    private FontProjectAllStylesResponse? _pendingProjectFontList;
    private FontInfo? _pendingIncorrectProjectFontsInfo;
    private List<FontVersionConflictEntry>? _pendingFontVersionConflicts;
    private Dictionary<string, InternalFontData>? _pendingAllFontsForPlugin;
    private Task? _projectFontListFetchTask;
    private bool _hasLinkedProject;
    private bool _projectAccessDenied;
    private string? _currentUserProfileId;
    private int[]? _currentUserPermissionIds;

    // Detail categories detected at fetch time, deferred into FetchMissingFontsParams (HasFontPs).
    // Sent as standalone (non-tracking) events as a defensive fallback only when HasFontPs is dropped.
    private FontInfo? _pendingTechnicalIssuesInfo;
    private FontInfo? _pendingAutoActivatedInfo;
    private FontInfo? _pendingDeReleaseInfo;
    private FontInfo? _pendingUnAvailableInfo;

    // Detail categories for Vreg and Activation-error fonts, deferred into FetchMissingFontsParams (HasFontPs).
    // Sent as standalone (non-tracking) events as a defensive fallback only when HasFontPs is dropped.
    private PsConflictInfo? _pendingPsConflictsInfo;

    /// <summary>
    /// PsName values that have 2+ FontsData rows in local catalog.
    /// Covers both regular Vreg (OneDrive/NAS/Synology) and 3pf PsName conflicts (tiled badge).
    /// Used at Stage 2 to populate <c>PsNameConflicts</c> and, for 3pf, <c>TiledConflictPsNames</c>.
    /// </summary>
    private HashSet<string>? _psNameConflictPsNames;

    /// <summary>
    /// Full variation list per PsName (MD5 + version, from catalog) for building <c>PsConflictInfo</c>.
    /// Populated at Stage 1 from DB queries; reused at Stage 2 when Desktop is online.
    /// </summary>
    private Dictionary<string, List<FontMetaData>>? _allVariationsForConflicts;

    private List<InternalFontData>? _localActivationFailedFonts;

    /// <summary>
    /// All metadata variations per PsName queried during early initialization.
    /// Stored so DocumentName/DocumentLogInfo paths can reuse the same data without re-querying.
    /// </summary>
    private Dictionary<string, List<FontMetaData>>? _allMetadataVariations;

    // --- Project-management: project→document variation state ---
    // All fields are null when project management is disabled or no project is linked.
    
    /// <summary>
    /// Project font families from GraphQL FontProjectAllStyles, indexed by PsName (case-insensitive).
    /// Built at earlyInit from the pending ReadGraphQLFontProjectAllStylesEvent.
    /// Used to determine project assignment and OperationMode.
    /// </summary>
    private Dictionary<string, List<ProjectFontVariation>>? _projectVariationsByPsName;
    
    /// <summary>
    /// Project variations normalized to local-catalog FontMetaData (case-insensitive PsName key).
    /// Built from GraphQL + supplementary DB lookup (MD5 → GlobalFamilyId for new_uploaded only).
    /// Used to detect Vreg per stuck PsName during BeginSingleResolution.
    /// </summary>
    private Dictionary<string, FontMetaData>? _projectMetadataByMd5;

    /// <summary>
    /// PsNames that have a project match in _projectMetadataByMd5 AND local catalog does NOT
    /// already have a font with matching (PsName, Md5). Stage 2 must not activate instead of deactivate.
    /// </summary>
    private HashSet<string>? _projectResolvedPsNames;

    /// <summary>
    /// PsNames with GraphQL variations but no safe MD5 catalog resolution — interactive select.
    /// </summary>
    private HashSet<string>? _projectConflictPsNames;

    /// <summary>
    /// MD5 values that must not be replaced by project matching because the local catalog
    /// already contains a font with the same MD5 (but possibly a different PsName).
    /// </summary>
    private HashSet<string>? _projectResolvedMd5s;

    /// <summary>
    /// PsNames that had 2+ local variations at early init but were excluded from the conflict dialog
    /// because Desktop was offline (View-only scenario). Stage 2 uses this to suppress spurious
    /// keepVersion requests when Desktop reconnects and re-queries the now-reduced catalog.
    /// </summary>
    private HashSet<string>? _viewOnlyConflictPsNames;

    /// <summary>
    /// All distinct GlobalFamilyIds across all project conflict PsNames (computed once per document-open event).
    /// Used only for non-2742 operations that need to associate missing fonts with some family for replacement filtering.
    /// </summary>
    private List<string>? _projectConflictFamilyIds;

    /// <summary>
    /// O(1) reverse-lookup from (PsName, StyleScope, StyleId?) → list of ProjectFontVariation.
    /// Built once in ProvideProjectContextAndSendAsync by iterating over the already-materialized
    /// _projectVariationsByPsName. Eliminates per-call O(Variations × FilterTokens) scans in
    /// AssignAssetIdForMissingFont and AssignVariationIdForMissingFontDuringResolution.
    /// </summary>
    private Dictionary<VariationAssetLookupKey, List<VariationAssetRef>>? _assetVariationLookup;

    /// <summary>
    /// True when this document-open event is allowed to use project-management
    /// fallback. The app-level setting is the master gate; the IWORK operation is used
    /// only internally for IWA packages so Pages/Numbers/Keynote can keep IWORK-specific
    /// processing while still receiving project fallback.
    /// </summary>
    private bool _projectManagementEnabled;

    /// <summary>
    /// MD5 hashes of fonts detected as not found during Stage 1 DB lookup.
    /// Set at FetchMissingFontsParams construction inside the Stage 1/2 branch so
    /// <c>DocumentOpeningErrorActionEvent</c> can be emitted with accurate counts.
    /// </summary>
    private List<string>? _detectedMissingFontMd5s;

    /// <summary>
    /// MD5 hashes of missing fonts that already have a system-activated font for the same
    /// PsName (cross-version: the system activated version X but the document needs version Y).
    /// These fonts will be reported as <c>FontsActivatedByPlugin</c> at Stage 2.
    /// </summary>
    private List<string>? _alreadyActivatedMissingMd5s;

    /// <summary>
    /// Prevents <see cref="DocumentOpeningErrorActionEvent"/> missing-font detection from being
    /// emitted more than once per document-opened flow.  Stage 1 early init is the primary path;
    /// Stage 2 re-construction is a fallback.
    /// </summary>
    private bool _missingFontDetectedAuditEmitted;

    /// <summary>
    /// Prevents duplicate missing-font outcome audit emission.
    /// Stage 2 can reconstruct MissingAccessInfo in dispatch paths, so the event must be idempotent.
    /// </summary>
    private bool _missingFontOutcomeAuditEmitted;

    /// <summary>
    /// Prevents a subsequent <see cref="ReplaceEarlyResponseWithConflictAndSendAsync"/> call from
    /// sending a second initial response when an interactive conflict dialog was shown first.
    /// </summary>
    private bool _earlyInitialResponseSent;

    // --- END project-management fields ---


    private Quanero.Database.Contracts.Enums.ActivationType _pendingActivationType = Quanero.Database.Contracts.Enums.ActivationType.UserActivation; // Default to User for safety

    /// <summary>
    /// PsName -> family name lookup from FontsData (the font catalog) for the conflict dialog.
    /// NOT merged into <c>FetchMissingFontsParams.ProjectFamilyNames</c> (which is a project-file
    /// signal consumed by <c>FontSyncSessionActor.SetupDuplicateFontRequestWindow</c> to show
    /// "Project Font"). Built by scanning <c>_psNameConflictPsNames</c>, this catalog-derived
    /// signal is delivered separately via <c>FetchMissingFontsParams.PluginFamilyNamesByPsName</c>
    /// solely so <c>ConflictDetailParser</c> can prefill <c>ConflictGroup.FamilyName</c>.
    /// Plugins are hard-restricted to this catalog so a PsName not in FontsData is never shown.
    /// Null when no conflicts exist.
    /// </summary>
    private Dictionary<string, string>? _pluginFamilyNamesByPsName;

    private const string AccessFullAccess = "FULL_ACCESS";
    private const string AccessCanRequest = "CAN_REQUEST";
    private const string AccessRestricted = "RESTRICTED_ACCESS";

    #endregion

    #region Constructor

    public DocumentOpenedEventActor(
        IZeroMqClient zeroMqClient,
        IActorRef fontSyncSupervisor,
        IActorRef helperServiceBridgeSupervisor,
        IActorRef auditEventWorker,
        IDocumentMetaDataHelper documentMetaDataHelper,
        IPluginEventsProcessingHelper pluginEventsProcessingHelper,
        IBatchedMetadataFetcher batchedMetadataFetcher,
        IWorkDocumentMetadataCache iWorkMetadataCache,
        IDocumentIdentifierExtractor identifierExtractor,
        ILoggerFactory loggerFactory,
        IOptions<PluginManagementConfiguration> configuration,
        IGqlClient gqlClient,
        IProjectManagementContextProvider projectManagementContextProvider,
        IProjectFontValidator projectFontValidator,
        IProjectFontResolver projectFontResolver,
        IUserAssetAccessService userAssetAccessService,
        IVariableFontDetector variableFontDetector,
        IDiscoverySearchClient discoverySearchClient) : base(zeroMqClient)
    {
        _fontSyncSupervisor = fontSyncSupervisor;
        _auditEventWorker = auditEventWorker;
        _gqlClient = gqlClient;
        _projectManagementContextProvider = projectManagementContextProvider;
        _projectFontValidator = projectFontValidator;
        _projectFontResolver = projectFontResolver;
        _userAssetAccessService = userAssetAccessService;
        _variableFontDetector = variableFontDetector;
        _discoverySearchClient = discoverySearchClient;
        _identifierExtractor = identifierExtractor;
        _iWorkMetadataCache = iWorkMetadataCache;
        _documentMetaDataHelper = documentMetaDataHelper;
        _pluginEventsProcessingHelper = pluginEventsProcessingHelper;
        _batchedMetadataFetcher = batchedMetadataFetcher;
        // Read once at construction. The batch size stays fixed for this actor's lifetime.
        _metadataBatchSize = configuration.Value.MetadataBatchSize;

        // Created before FontDataService because every platform processor below reads fonts
        // through it. Logger comes from the base class and is used here during construction.
        _helperServiceClient = new HelperServiceClient(helperServiceBridgeSupervisor, Logger);

        // Initialize FontDataService and plugin processors for platform-specific parameter parsing
        var fontDataService = new FontDataService(_helperServiceClient, Logger, variableFontDetector);
        var inDesignFontProcessor = new InDesignFontProcessor(fontDataService);
        var photoshopFontProcessor = new PhotoshopFontProcessor(fontDataService);
        var afterEffectsFontProcessor = new AfterEffectsFontProcessor(fontDataService);
        var illustratorFontProcessor = new IllustratorFontProcessor(fontDataService);
        // This receives the same cache instance stored in _iWorkMetadataCache, so both see the
        // same IWork metadata.
        var iWorkFontProcessor = new Quanero.PluginManagement.PluginProcessors.IWorkFontProcessor(
            iWorkMetadataCache,
            loggerFactory.CreateLogger<Quanero.PluginManagement.PluginProcessors.IWorkFontProcessor>());

        _pluginProcessorFactory = new PluginProcessorFactory(
            inDesignFontProcessor,
            photoshopFontProcessor,
            afterEffectsFontProcessor,
            illustratorFontProcessor,
            iWorkFontProcessor);

        // Subscribes with Self during construction, so status changes can reach the actor before
        // its first document event.
        _fontSyncSupervisor.Tell(new SubscribeToFontStatusChanged(Self));

        // Idle is the starting behaviour. Messages are handled by whatever behaviour is current,
        // not by a fixed Receive table.
        Become(Idle);
    }

    #endregion

    #region Query Activation Records

    private async Task<Dictionary<string, IList<FontActivationRecord>>> QueryActivationRecordsAsync(
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        // Collect and deduplicate both key types; PsName keys also retrieve activation
        // records of all sibling variants (different MD5, same PsName).
        var (md5sToQuery, psNamesToQuery) = CollectKeysForActivationQuery(fontsByPostScriptName);

        Logger.Info("Querying activation records: {0} MD5(s), {1} PsName(s) (includes all variations)",
            md5sToQuery.Count,
            psNamesToQuery.Count);

        // No Ask is sent when a key set is empty. The completed null task lets both branches be
        // awaited the same way.
        var md5Task = md5sToQuery.Count > 0
            ? QueryAndLogActivationRecordsAsync(
                new GetFontActivationRecordsByMdFives(md5sToQuery.ToArray()),
                "MD5")
            : Task.FromResult<GetFontActivationRecordsResponse?>(null);

        var psNameTask = psNamesToQuery.Count > 0
            ? QueryAndLogActivationRecordsAsync(
                new GetFontActivationRecordsByPsNames(psNamesToQuery.ToArray()),
                "PsName")
            : Task.FromResult<GetFontActivationRecordsResponse?>(null);

        // QueryAndLogActivationRecordsAsync catches every exception, so WhenAll does not throw
        // here. A null result means that query was skipped, failed or timed out. The merged result
        // may then hold only one side's records.
        await Task.WhenAll(md5Task, psNameTask);

        var allResponses = new List<GetFontActivationRecordsResponse>();
        // Both tasks have already completed at this point, so these awaits only read their
        // results.
        var md5Response = await md5Task;
        var nameResponse = await psNameTask;
        if (md5Response != null)
        {
            allResponses.Add(md5Response);
        }

        if (nameResponse != null)
        {
            allResponses.Add(nameResponse);
        }

        var result = MergeActivationResponses(allResponses);

        // Counts distinct merged keys (MD5s and PsNames), not fonts. The second number totals the
        // records under those keys.
        Logger.Info("Database query summary: {0} unique keys, {1} total records",
            result.Count,
            result.Values.Sum(v => v.Count));

        // Skips the per-key loop entirely when debug logging is off. For large documents this
        // avoids walking every key.
        if (Logger.IsDebugEnabled)
        {
            foreach (var kvp in result)
            {
                Logger.Debug("[ACTIVATION-RECORDS] Key: {0}, Value: {1}", kvp.Key, kvp.Value.Count);
            }
        }

        return result;
    }

    private async Task<GetFontActivationRecordsResponse?> QueryAndLogActivationRecordsAsync(
        object queryMessage, 
        string queryLabel)
    {
        try
        {
            // Ask throws on timeout after 10 seconds. The catch below turns that into a null
            // result, so one slow query never fails the whole lookup.
            var response = await _fontSyncSupervisor.Ask<GetFontActivationRecordsResponse>(
                queryMessage,
                TimeSpan.FromSeconds(10));

            Logger.Info("{0} activation query completed: {1} records",
                queryLabel,
                response.ActivationRecords?.Count ?? 0);

            LogActivationRecords(response);

            return response;
        }
        catch (Exception ex)
        {
            Logger.Warning(ex, "{0} activation query failed, continuing without those records",
                queryLabel);
            return null;
        }
    }

    private void LogActivationRecords(GetFontActivationRecordsResponse response)
    {
        // Nothing is logged when debug is off or the response carried no record dictionary. A null
        // list under a key is tolerated below.
        if (!Logger.IsDebugEnabled || response.ActivationRecords == null)
        {
            return;
        }

        foreach (var kvp in response.ActivationRecords)
        {
            Logger.Debug("MD5: {0} -> {1} activation record(s)",
                kvp.Key,
                kvp.Value?.Count ?? 0);

            if (kvp.Value != null)
            {
                foreach (var record in kvp.Value)
                {
                    Logger.Debug("  Record: ActivationId={0}, PsName={1}, Path={2}, State={3}, TargetState={4}",
                        record.ActivationId,
                        record.FontPsName,
                        record.FontPath,
                        record.State,
                        record.TargetActivationState);
                    
                    Logger.Debug("    Source={0}, Scope={1}, UserId={2}",
                        record.Source,
                        record.Scope,
                        record.UserId);
                }
            }
        }
    }

    /// <summary>
    /// When project management is enabled, queries activation records only for fonts already present locally
    /// (first-level key is MD5 for files on disk; fallback to PsName when MD5 empty).
    /// </summary>
    private async Task<Dictionary<string, IList<FontActivationRecord>>> QueryActivationRecordsForPresentFonts(
        List<InternalFontData> fontsWithPsNameOnly)
    {
        // An empty input returns an empty dictionary without sending a query.
        if (fontsWithPsNameOnly.Count == 0)
        {
            return new Dictionary<string, IList<FontActivationRecord>>();
        }

        // Match early-init behavior: query activation records by PsName only.
        // This correctly merges records across all variations of the same PostScript
        // name (different MD5 hashes / font versions), ensuring that a system-activated
        // version is not missed when the document requires a different version.
        var allResponses = new List<GetFontActivationRecordsResponse>();

        var psNames = fontsWithPsNameOnly
            .Select(f => f.PostScriptName)
            .Distinct()
            .ToHashSet();

        Logger.Info("[PRESENT-ACTIVATION-QUERY] Querying activation records for {0} unique PsName(s) from {1} fonts",
            psNames.Count, fontsWithPsNameOnly.Count);

        try
        {
            var psResponse = await _fontSyncSupervisor.Ask<GetFontActivationRecordsResponse>(
                new GetFontActivationRecordsByPsNames(psNames.ToArray()),
                TimeSpan.FromSeconds(10));
            allResponses.Add(psResponse);
            Logger.Info("[PRESENT-ACTIVATION-QUERY] Query completed: {0} records",
                psResponse.ActivationRecords?.Count ?? 0);
        }
        catch (Exception ex)
        {
            // On failure the caller gets an empty dictionary, not a partial one. That looks the
            // same as "no activation records found".
            Logger.Warning(ex, "[PRESENT-ACTIVATION-QUERY] Query failed, will fallback to first non-expired");
            return new Dictionary<string, IList<FontActivationRecord>>();
        }

        // There is only one response here. Merging still converts it to the same dictionary shape
        // that the MD5+PsName path returns.
        return MergeActivationResponses(allResponses);
    }

    /// <summary>
    /// Collects MD5 and PsName keys used in the unified activation query.
    /// MD5 keys include variations from <c>_allMetadataVariations</c> so activation
    /// records for every variant are fetched — enabling cross-matching even
    /// when some variations have no local file (download scenario).
    /// </summary>
    private (HashSet<string> Md5sToQuery, HashSet<string> PsNamesToQuery) CollectKeysForActivationQuery(
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        var md5sToQuery = new HashSet<string>();
        var psNamesToQuery = new HashSet<string>();

        foreach (var font in fontsByPostScriptName.Values)
        {
            // A font with an MD5 contributes only its MD5. Its PsName is queried only when the MD5
            // is empty. Example: {Md5 "a1", Ps "P"} and {Md5 "", Ps "Q"} give MD5 set {a1} and
            // PsName set {Q}.
            if (!string.IsNullOrEmpty(font.Md5))
            {
                md5sToQuery.Add(font.Md5);
            }
            else if (!string.IsNullOrEmpty(font.PostScriptName))
            {
                psNamesToQuery.Add(font.PostScriptName);
            }
        }

        // Include MD5s of ALL metadata variations (local + DB) so the query retrieves
        // activation records for every variant, not just the one the document needs.
        // ALL rows come from DB → include all MD5s in the MD5 query (file‑agnostic).
        if (_allMetadataVariations != null)
        {
            // Sibling variants of a font that has an MD5 are reached here, through their catalog
            // MD5s, not through a PsName query. The HashSet drops MD5s already added above.
            foreach (var md5 in _allMetadataVariations.Values
                .SelectMany(variations => variations)
                .Where(variation => !string.IsNullOrEmpty(variation.FontMd5))
                .Select(variation => variation.FontMd5))
            {
                md5sToQuery.Add(md5);
            }
        }

        return (md5sToQuery, psNamesToQuery);
    }

    /// <summary>
    /// Merges activation record responses from multiple queries (by MD5 and by PsName).
    /// Later entries overwrite earlier ones for the same key.
    /// </summary>
    private static Dictionary<string, IList<FontActivationRecord>> MergeActivationResponses(
        List<GetFontActivationRecordsResponse> allResponses)
    {
        var allActivationRecords = new Dictionary<string, IList<FontActivationRecord>>();
        foreach (var response in allResponses)
        {
            if (response?.ActivationRecords != null)
            {
                foreach (var kvp in response.ActivationRecords)
                {
                    // Replaces the whole list for a key rather than appending to it. Responses
                    // arrive MD5 first, then PsName, so if both queries return the same key, only
                    // the PsName query's records survive.
                    allActivationRecords[kvp.Key] = kvp.Value;
                }
            }
        }

        return allActivationRecords;
    }


    /// <summary>
    /// Resolves variation-specific identity for fonts whose catalog-loaded variation may not
    /// be the one activated by the system, and updates <see cref="InternalFontData"/> fields.
    ///
    /// Uses <see cref="VariationIdentityHelper.ResolveVariationPrecedence"/> to select the oracle:
    /// 1. Activated DB record (from <paramref name="allActivationRecords"/>)
    /// 2. PsName-specific style from document header (<c>SlugIncludesStyleId</c>)
    ///
    /// Only fonts with a multi-variant catalog AND at least one activation evidence
    /// are reassigned; single-variant or non-activated fonts keep their loaded identity.
    /// </summary>
    private void ApplyRuntimeActivationVariationEnrichment(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
    {
        foreach (var font in fontsByPostScriptName.Values)
        {
            // Fonts with no PsName, or with at most one catalog variation, keep the identity they
            // were loaded with. There is nothing to choose between.
            if (string.IsNullOrEmpty(font.PostScriptName) ||
                !TryGetCatalogVariationsForFont(font, out var variations) ||
                variations.Count <= 1)
            {
                continue;
            }

            // Without an activated record there is no evidence for switching variation, so the
            // loaded identity is kept.
            var activationRecord = FindActivatedRecordForFont(font, allActivationRecords);
            if (activationRecord == null)
            {
                continue;
            }

            // The document's StyleId is passed only when the slug carries it. Otherwise the
            // activated record alone decides.
            var activatedVariation = VariationIdentityHelper.ResolveVariationPrecedence(
                variations,
                font.SlugIncludesStyleId ? font.StyleId : null,
                font.SlugIncludesStyleId,
                activationRecord);

            if (activatedVariation == null)
            {
                continue;
            }

            // Mutates the InternalFontData in place. The dictionary key (PostScriptName) is not
            // rewritten, but Md5, StyleId and Is3pf may now differ from what was parsed from the
            // document.
            VariationIdentityHelper.OverwriteVariationIdentity(font, activatedVariation);

            Logger.Info("[RUNTIME-VARIATION] PsName={0}, MD5={1}: applied variation identity → StyleId={2}, Is3pf={3}",
                font.PostScriptName, font.Md5 ?? "", font.StyleId ?? "", font.Is3pf);
        }
    }

    /// <summary>
    /// Looks up the full variation catalog for a font by PsName, preferring the
    /// targeted <see cref="_allVariationsForConflicts"/> cache over the broader
    /// <see cref="_allMetadataVariations"/> dictionary.
    /// </summary>
    private bool TryGetCatalogVariationsForFont(
        InternalFontData font,
        out List<FontMetaData> variations)
    {
        // The conflict cache is preferred only when it holds more than one variation. A single
        // cached entry does not block the fallback to the broader metadata dictionary.
        if (_allVariationsForConflicts != null &&
            _allVariationsForConflicts.TryGetValue(font.PostScriptName, out var cached) &&
            cached.Count > 1)
        {
            variations = cached;
            return true;
        }

        if (_allMetadataVariations != null &&
            _allMetadataVariations.TryGetValue(font.PostScriptName, out var broader) &&
            broader.Count > 1)
        {
            variations = broader;
            return true;
        }

        // The out value is null whenever false is returned. Callers must check the return value
        // before using variations.
        variations = null!;
        return false;
    }

    /// <summary>
    /// Looks up activation records for a font and returns the first activated
    /// <see cref="FontActivationRecord"/>, or <c>null</c> when nothing is activated.
    /// </summary>
    private static FontActivationRecord? FindActivatedRecordForFont(
        InternalFontData font,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
    {
        // The MD5 match is tried first. If MD5 records exist but none is activated, the PsName
        // records are still consulted, so a sibling variant activated by the system is found.
        if (!string.IsNullOrEmpty(font.Md5)
            && allActivationRecords.TryGetValue(font.Md5, out var md5Records))
        {
            // Several records can share one key. Only the one GetActivatedRecord picks is used.
            var record = VariationIdentityHelper.GetActivatedRecord(md5Records);
            if (record != null)
            {
                return record;
            }
        }

        if (!string.IsNullOrEmpty(font.PostScriptName)
            && allActivationRecords.TryGetValue(font.PostScriptName, out var psNameRecords))
        {
            return VariationIdentityHelper.GetActivatedRecord(psNameRecords);
        }

        return null;
    }

    /// <summary>
    /// Thin wrapper around <see cref="VariationIdentityHelper.ResolveActivatedVariation"/>
    /// for callers inside this actor.
    /// </summary>
    private static FontMetaData? FindActivatedVariation(
        List<FontMetaData> variations,
        Dictionary<string, IList<FontActivationRecord>> activationRecords)
    {
        // Returns whatever the helper resolves, null included. No extra filtering is done here.
        return VariationIdentityHelper.ResolveActivatedVariation(variations, activationRecords);
    }

    /// <summary>
    /// Persists variation fields for already-activated warning fonts in DocumentFontsData (upsert metadata).
    /// This is the only tracking path for System-Activated warning entries.
    /// </summary>
    private async Task UpsertAlreadyActivatedVariationHintsAsync(List<InternalFontData> alreadyActivatedFonts)
    {
        // Returning early skips building hints and calling the helper when there is nothing to
        // persist.
        if (alreadyActivatedFonts.Count == 0)
        {
            return;
        }

        var hints = DocumentFontsDataVariationUpsertHelper.BuildVariationHintsFromFonts(alreadyActivatedFonts);
        // Hints can be empty even for a non-empty font list. The helper is only called with at
        // least one hint.
        if (hints.Count == 0)
        {
            return;
        }

        Logger.Info("[DOCUMENT-OPENED] Upserting variation fields for {0} already-activated font(s) in DocumentFontsData",
            hints.Count);
        await _pluginEventsProcessingHelper.UpsertActivatedVariationHintsAsync(hints);
    }

    #endregion

    #region Stash Implementation

    /// <summary>
    /// Akka assigns this when the actor is created because the class implements
    /// IWithUnboundedStash. The deque-based mailbox declared on the class is what an unbounded
    /// stash needs to unstash to the front of the queue.
    /// </summary>
    public IStash Stash { get; set; } = null!;

    #endregion
}
