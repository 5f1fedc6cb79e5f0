using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.GraphQlClient.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// Handles project font status change requests (activate/deactivate entire asset fonts).
///
/// Flow:
/// 1. Receive request with type + action
/// 2. Resolve font MD5s (from the request or via GraphQL)
/// 3. Perform FontIO (local machine activation/deactivation) via FontSyncSupervisor
///    and track per-font results from FontStatusChanged notifications
/// 4. Run the style-level GraphQL mutation when at least one font succeeded locally
/// 5. Build and send one combined response
/// </summary>
public class ProjectFontStatusHandler : BaseZeroMqHandler, IWithUnboundedStash
{
    private readonly IGqlClient _gqlClient;
    private readonly IActorRef _fontSyncSupervisor;

    // JSON serialization settings
    private static readonly JsonSerializerSettings _camelCaseSettings = new()
    {
        ContractResolver = new CamelCasePropertyNamesContractResolver(),
        Converters = [new StringEnumConverter(new CamelCaseNamingStrategy(), allowIntegerValues: true)],
        NullValueHandling = NullValueHandling.Include
    };

    public IStash Stash { get; set; }

    // Per-font FontIO state
    private enum FontIOFontState { Pending, Succeeded, Failed, Timeout }
    private const int FontIOTimeoutSeconds = 60; // Total timeout for all FontIO operations
    private const int NoProgressTimeoutSeconds = 15; // No FontStatusChanged = fonts already in desired state
    private Dictionary<string, FontIOFontState> _fontStates;
    private Dictionary<string, FontActivationRequestErrorCode> _fontErrorCodes; // Error codes per md5
    private ZeroMqMessageWrapper<ProjectFontStatusRequest> _pendingWrapper;
    private ZeroMqResponseEvent _pendingResponseEvent;
    private ProjectFontStatusRequest _pendingRequest;
    private ICancelable _timeoutSchedule;
    private ICancelable _noProgressSchedule; // Fires if FontStatusChanged never comes
    private bool _receivedAnyFontStatus;
    private IList<ProjectFontMd5Item>? _fetchedFonts;

    public ProjectFontStatusHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        IGqlClient gqlClient,
        IActorRef fontSyncSupervisor)
        : base(jsonParser, zeroMqClient)
    {
        _gqlClient = gqlClient ?? throw new ArgumentNullException(nameof(gqlClient));
        _fontSyncSupervisor = fontSyncSupervisor ?? throw new ArgumentNullException(nameof(fontSyncSupervisor));

        // Subscribe to font status changes from FontSyncSupervisor
        _fontSyncSupervisor.Tell(new SubscribeToFontStatusChanged(Self));

        // The subscription lasts for the actor's whole life, so FontStatusChanged can arrive in
        // any state. Each state must handle it, and only WaitingForFontIO acts on it.
        Become(Idle);
    }

    #region State Methods

    private void Idle()
    {
        ReceiveAsync<ZeroMqMessageWrapper<ProjectFontStatusRequest>>(HandleProjectFontStatusAsync);

        // Ignore FontStatusChanged while no request is in progress
        Receive<FontStatusChanged>(_ => {});

        // Each Become(Idle) replays requests stashed while busy, so requests are handled one at a
        // time in arrival order.
        Stash?.UnstashAll();
    }

    /// <summary>
    /// State when waiting for GraphQL MD5 fetch before starting FontIO.
    /// Stashes incoming messages, then processes next request after fetch completes.
    /// </summary>
    private void WaitingForMd5Fetch()
    {
        Receive<Md5FetchCompleted>(HandleMd5FetchCompleted);      // Process GraphQL fetch result
        // HandleMd5FetchCompleted calls QueueFontIO without changing state, so the supervisor's
        // queue reply arrives while still in this state. HandleFontIOQueueCompleted then moves to
        // WaitingForFontIO.
        Receive<FontIOQueueCompleted>(HandleFontIOQueueCompleted); // FontIO responses arrive while in this state
        Receive<FontStatusChanged>(_ => { });                      // Ignore during fetch
        Receive<ZeroMqMessageWrapper<ProjectFontStatusRequest>>(_ => Stash?.Stash());
    }

    private void WaitingForFontIO()
    {
        // On the path where MD5s came with the request, the queue reply lands here, since Become
        // happened before the Ask. The timers start only when it arrives.
        Receive<FontIOQueueCompleted>(HandleFontIOQueueCompleted);  // Queue confirmation when MD5s came with the request
        Receive<FontStatusChanged>(HandleFontStatusChanged);        // From FontSyncSupervisor
        Receive<FontIOTimeout>(_ => HandleFontIOTimeout());         // Timeout from our scheduler
        Receive<NoProgressTimeout>(_ => HandleNoProgressTimeout()); // No FontStatusChanged = fonts already in desired state
        Receive<ZeroMqMessageWrapper<ProjectFontStatusRequest>>(_ => Stash?.Stash()); // Stash new requests
    }

    private void WaitingForGraphQL()
    {
        Receive<GraphQLCompleted>(HandleGraphQLCompleted);
        Receive<FontStatusChanged>(_ => { }); // Ignore - GraphQL phase
        Receive<ZeroMqMessageWrapper<ProjectFontStatusRequest>>(_ => Stash?.Stash()); // Stash new requests
    }

    #endregion

    #region Request Handling

    /// <summary>
    /// Handles project font status change requests (activate/deactivate entire asset fonts).
    /// </summary>
    private Task HandleProjectFontStatusAsync(ZeroMqMessageWrapper<ProjectFontStatusRequest> wrapper)
    {
        var workflowName = wrapper.Context.EventType == "DEACTIVATE_PROJECT_FONTS_REQUEST"
            ? "Deactivate project fonts"
            : "Activate project fonts";

        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            workflowName, DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

        // This is set before the try so the catch can address its error reply. Unknown event types
        // fall back to the activate response, as the workflow name above does.
        _pendingResponseEvent = wrapper.Context.EventType switch
        {
            "ACTIVATE_PROJECT_FONTS_REQUEST" => ZeroMqResponseEvent.ACTIVATE_PROJECT_FONTS_RESPONSE,
            "DEACTIVATE_PROJECT_FONTS_REQUEST" => ZeroMqResponseEvent.DEACTIVATE_PROJECT_FONTS_RESPONSE,
            _ => ZeroMqResponseEvent.ACTIVATE_PROJECT_FONTS_RESPONSE
        };

        try
        {
            // Throws on invalid data. No state change has happened yet, so the catch replies with
            // an error and the actor stays Idle.
            var request = GetValidatedData<ProjectFontStatusRequest>(wrapper);
            Logger.Info("[ProjectFontStatusHandler] Received {RequestAction} {RequestType} request from {SenderId} (correlationId={CorrelationId})",
                request.Action, request.Type, wrapper.Context.SenderId, wrapper.Context.CorrelationId);
            Logger.Info(
                "[ProjectFontStatusHandler] Request IDs: familyIds={FamilyIds}, styleIds={StyleIds}, listIds={ListIds}, CorrelationId: {CorrelationId}",
                string.Join(",", request.FamilyIds ?? new List<string>()),
                string.Join(",", request.StyleIds ?? new List<string>()),
                string.Join(",", request.ListIds ?? new List<string>()),
                wrapper.Context.CorrelationId ?? "N/A");

            var isStyle = request.Type == ProjectFontOperationType.Style;
            _pendingWrapper = wrapper;
            _pendingRequest = request;

            // Path A: Panel provided MD5s for styles operation - skip GraphQL fetch
            if (isStyle && request.Fonts is { Count: > 0 })
            {
                Logger.Info("[ProjectFontStatusHandler] Panel provided {FontCount} font MD5s for style operation - skipping GraphQL fetch, CorrelationId: {CorrelationId}",
                    request.Fonts.Count, wrapper.Context.CorrelationId ?? "N/A");
                // The request's list becomes the source for PsName and style IDs later, just as a
                // fetched list would.
                _fetchedFonts = request.Fonts; // Cache for PsName resolution in response
                // Become comes before QueueFontIO so the piped queue reply is received by
                // WaitingForFontIO's handler.
                Become(WaitingForFontIO);
                QueueFontIO(wrapper, request, request.Fonts);
                Logger.Info("Workflow {WorkflowName} completed at {Timestamp}, CorrelationId: {CorrelationId}",
                    workflowName, DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
                return Task.CompletedTask;
            }

            // Path A-ALT: Alternative lightweight path - fetch by ID (no bulk JSON payload)
            if (!string.IsNullOrEmpty(request.AssetId))
            {
                // Use appropriate GraphQL query based on tab context
                Logger.Info("[ProjectFontStatusHandler] Fetching all font MD5s for asset {AssetId} (isProjectFontsTab={IsProjectFontsTab}), CorrelationId: {CorrelationId}",
                    request.AssetId, request.IsOnProjectFontsTab, wrapper.Context.CorrelationId ?? "N/A");
                Become(WaitingForMd5Fetch);
                // A null IsOnProjectFontsTab selects the user font list query.
                FetchMd5sByAssetIdAsync(request.AssetId!, request.IsOnProjectFontsTab ?? false)
                    .PipeTo(Self, success: fonts => new Md5FetchCompleted(fonts), failure: ex => new Md5FetchCompleted(ex));
                Logger.Info("Workflow {WorkflowName} processed at {Timestamp}, CorrelationId: {CorrelationId}",
                    workflowName, DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
                return Task.CompletedTask;
            }

            // Path B: GraphQL fetch required (project list common flow) - fetch by family IDs
            var familyIds = request.FamilyIds;
            // When neither assetId nor familyIds is given, the reply is an error and the actor
            // stays Idle.
            if (familyIds == null || familyIds.Count == 0)
            {
                SendErrorResponse(wrapper, _pendingResponseEvent, "No familyIds or assetId provided. Required for fetching font variation MD5s.");
                Logger.Warning("Workflow {WorkflowName} failed at {Timestamp}, Reason: No familyIds or assetId provided - cannot fetch font variation data, CorrelationId: {CorrelationId}",
                    workflowName, DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
                return Task.CompletedTask;
            }

            Logger.Info("[ProjectFontStatusHandler] Fetching font variation MD5s via GraphQL for {FamilyCount} families (listIds={ListIds}), CorrelationId: {CorrelationId}",
                familyIds.Count, string.Join(",", request.ListIds ?? new List<string>()), wrapper.Context.CorrelationId ?? "N/A");
            Become(WaitingForMd5Fetch);

            // Fetch font variations from Font Management GraphQL API.
            // FontIO operations only contain style IDs in payload (no MD5), so we must resolve MD5s here.
            var styleIdsForVariations = isStyle ? request.StyleIds : null;
            // The style filter applies only to Style operations. For other types, null asks for
            // every style of the families, narrowed by listIds.
            FetchMd5sAsync(familyIds, styleIdsForVariations, request.ListIds)
                .PipeTo(Self, success: fonts => new Md5FetchCompleted(fonts), failure: ex => new Md5FetchCompleted(ex));

            Logger.Info("Workflow {WorkflowName} processed at {Timestamp}, CorrelationId: {CorrelationId}",
                workflowName, DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Validation or processing error - {Reason}, CorrelationId: {CorrelationId}",
                workflowName, DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
            SendErrorResponse(wrapper, _pendingResponseEvent, ex.Message);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Lightweight alternative: fetch MD5s by assetId via GraphQL (no bulk JSON payload).
    /// </summary>
    private async Task<IList<ProjectFontMd5Item>> FetchMd5sByAssetIdAsync(string assetId, bool isProjectFontsTab)
    {
        var variations = isProjectFontsTab
            ? await _gqlClient.GetFontProjectAllStylesMd5sAsync(assetId)
            : await _gqlClient.GetUserFontListMd5sAsync(assetId);

        var results = new List<ProjectFontMd5Item>();
        results.AddRange(variations.Select(v => new ProjectFontMd5Item
        {
            Md5 = v.Md5,
            PsName = v.PsName,
            StyleId = v.StyleId
        }));

        return results;
    }

    /// <summary>
    /// Fetch individual font file MD5s by family IDs via GraphQL,
    /// optionally restricted to the given style IDs and list IDs.
    /// </summary>
    private async Task<IList<ProjectFontMd5Item>> FetchMd5sAsync(IList<string> familyIds, IList<string>? styleIds, IList<string>? listIds = null)
    {
        var variations = await _gqlClient.GetFamilyFontVariationsAsync(familyIds, styleIds, listIds);

        var results = new List<ProjectFontMd5Item>();
        results.AddRange(variations.Select(v => new ProjectFontMd5Item
        {
            Md5 = v.Md5,
            PsName = v.PsName,
            StyleId = v.StyleId
        }));

        return results;
    }

    /// <summary>
    /// Handles MD5 fetch results from GraphQL.
    /// For style operations with path A, panel already provided MD5s so this stage is skipped.
    /// For direct path [path B], this stage provides MD5s for all styles in the family.
    /// </summary>
    private void HandleMd5FetchCompleted(Md5FetchCompleted message)
    {
        if (message.Error != null)
        {
            Logger.Warning(message.Error, "[ProjectFontStatusHandler] Failed to fetch font variation MD5s via GraphQL, CorrelationId: {CorrelationId}",
                _pendingWrapper?.Context.CorrelationId ?? "N/A");

            if (_pendingWrapper != null)
            {
                SendErrorResponse(_pendingWrapper, _pendingResponseEvent,
                    $"Failed to fetch font variations: {message.Error.Message}");
            }

            ResetToIdle();
            return;
        }

        // Error is checked above, so a null Fonts here only comes from a fetch that returned null.
        var fonts = message.Fonts ?? new List<ProjectFontMd5Item>();

        if (fonts.Count == 0)
        {
            Logger.Warning("[ProjectFontStatusHandler] GraphQL returned no font variations for the requested families/styles, CorrelationId: {CorrelationId}",
                _pendingWrapper?.Context.CorrelationId ?? "N/A");

            if (_pendingWrapper != null)
            {
                SendErrorResponse(_pendingWrapper, _pendingResponseEvent,
                    "No font variations found for the requested families/styles.");
            }

            ResetToIdle();
            return;
        }

        Logger.Info("[ProjectFontStatusHandler] Fetched {FontCount} font variation MD5s - proceeding to FontIO", fonts.Count);
        _fetchedFonts = fonts; // Cache for PsName resolution in response
        // _pendingWrapper and _pendingRequest were set when the request arrived, before this fetch
        // started.
        QueueFontIO(_pendingWrapper!, _pendingRequest!, fonts);
    }

    /// <summary>
    /// Queues FontIO operations (activate or deactivate).
    /// </summary>
    private void QueueFontIO(ZeroMqMessageWrapper<ProjectFontStatusRequest> wrapper, ProjectFontStatusRequest request, IList<ProjectFontMd5Item> fonts)
    {
        // ToDictionary below throws on a duplicate or null Md5. The catch turns that into an error
        // response and a reset to Idle instead of an actor failure.
        try
        {
            // ActivationType is parsed case-insensitively for each font. Null or unrecognised text
            // falls back to UserActivation.
            var isActivate = request.Action == ProjectFontAction.Activate;

            // Track per-font FontIO state
            _fontStates = fonts.ToDictionary(f => f.Md5, _ => FontIOFontState.Pending);
            _fontErrorCodes = new Dictionary<string, FontActivationRequestErrorCode>(StringComparer.OrdinalIgnoreCase);

            // Build activation or deactivation message
            object fontMessage = isActivate
                ? new ActivateFonts(fonts.Select(f => new ActivateFont
                {
                    FontMd5 = f.Md5,
                    Source = RequestSource.ProjectPanel,
                    FontSource = FontSource.Remote,
                    ActivationType = Enum.TryParse<ActivationType>(request.ActivationType, ignoreCase: true, out var parsedActivationType) ? parsedActivationType : ActivationType.UserActivation,
                    PsName = f.PsName ?? string.Empty,
                    StyleId = f.StyleId ?? string.Empty,
                    ActivationContext = ResolveActivationContext(request, f, includeResolvedStyleId: true)
                }).ToList())
                : new DeactivateFonts(fonts.Select(f => new DeactivateFont
                {
                    FontMd5 = f.Md5,
                    Source = RequestSource.ProjectPanel,
                    ActivationContext = ResolveActivationContext(request, f, includeResolvedStyleId: true)
                }).ToList());

            // The Ask below waits up to 30 s only for the supervisor to accept the batch. Per-font
            // results come later as FontStatusChanged. A timeout or fault comes back as
            // FontIOQueueCompleted with Error set.
            Logger.Info("[ProjectFontStatusHandler] Sending {RequestAction} request to FontSyncSupervisor for {FontCount} fonts: {FontMd5s}",
                request.Action, fonts.Count, string.Join(", ", fonts.Select(f => f.Md5)));

            // Send to FontSyncSupervisor to handle FontIO operations
            _fontSyncSupervisor
                .Ask<FontActivationDeactivationResponse>(fontMessage, TimeSpan.FromSeconds(30))
                .PipeTo(
                    Self,
                    success: response => new FontIOQueueCompleted(wrapper, request, response),
                    failure: ex => new FontIOQueueCompleted(wrapper, request, ex)
                );
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "[ProjectFontStatusHandler] Error starting FontIO");
            SendErrorResponse(wrapper, _pendingResponseEvent, $"FontIO error: {ex.Message}");
            _fontStates = null;
            ResetToIdle();
        }
    }

    /// <summary>
    /// Precedence is the font's own context, then the request's context, then a variation context
    /// built from the resolved StyleId (only when includeResolvedStyleId is true), then Empty.
    /// </summary>
    private Dictionary<string, string> ResolveActivationContext(ProjectFontStatusRequest request, ProjectFontMd5Item font, bool includeResolvedStyleId = false)
    {
        if (font.ActivationContext is { Count: > 0 })
        {
            var perFontActivationContext = ActivationContextHelper.Create(font.ActivationContext);
            Logger.Info(
                "[ProjectFontStatusHandler] Using per-font activation context for md5 {Md5}: {ActivationContext}",
                font.Md5,
                string.Join(", ", perFontActivationContext.Select(pair => $"{pair.Key}={pair.Value}")));
            return perFontActivationContext;
        }

        if (request.ActivationContext is { Count: > 0 })
        {
            var resolvedActivationContext = ActivationContextHelper.Create(request.ActivationContext);
            Logger.Info(
                "[ProjectFontStatusHandler] Using request activation context for md5 {Md5}: {ActivationContext}",
                font.Md5,
                string.Join(", ", resolvedActivationContext.Select(pair => $"{pair.Key}={pair.Value}")));
            return resolvedActivationContext;
        }

        if (includeResolvedStyleId && !string.IsNullOrEmpty(font.StyleId))
        {
            Logger.Info(
                "[ProjectFontStatusHandler] Using resolved StyleId {StyleId} in activation context for md5 {Md5}",
                font.StyleId,
                font.Md5);
            return ActivationContextHelper.CreateVariation(font.StyleId, null);
        }

        return ActivationContextHelper.Empty;
    }

    #endregion

    #region FontIO Processing

    /// <summary>
    /// Handles FontSyncSupervisor queue confirmation.
    /// </summary>
    private void HandleFontIOQueueCompleted(FontIOQueueCompleted message)
    {
        // Covers an Ask timeout or fault. A supervisor that answered but refused is handled below.
        if (message.Error != null)
        {
            Logger.Warning(message.Error, "[ProjectFontStatusHandler] FontSyncSupervisor Ask failed");
            SendErrorResponse(message.Wrapper, _pendingResponseEvent,
                $"Failed to queue font {message.Request.Action}: {message.Error.Message}");
            _fontStates = null;
            ResetToIdle();
            return;
        }

        var response = message.Response;
        if (!response.Success)
        {
            var errorMsg = response.Exception?.Message ?? "Unknown error";
            Logger.Error(response.Exception, "[ProjectFontStatusHandler] FontSyncSupervisor rejected request: {ErrorMessage}", errorMsg);
            SendErrorResponse(message.Wrapper, _pendingResponseEvent, $"Failed to queue font {message.Request.Action}: {errorMsg}");
            _fontStates = null;
            ResetToIdle();
            return;
        }

        // FontIO requests queued successfully - start timeout and wait for FontStatusChanged
        Logger.Info("[ProjectFontStatusHandler] FontIO requests queued successfully - transitioning to WaitingForFontIO state");
        _pendingWrapper = message.Wrapper;
        _pendingRequest = message.Request;
        // This is reset before the timers start, so the no-progress check counts only statuses
        // received after acceptance.
        _receivedAnyFontStatus = false;
        // Both timers start only once the supervisor has accepted the batch, not when the request
        // arrived. For example, if the batch is accepted at t=0 and no FontStatusChanged comes,
        // all pending fonts become Succeeded at 15 s. If one arrives at 5 s, the 15 s timer is
        // cancelled and any fonts still pending become Timeout at 60 s.
        _timeoutSchedule = Context.System.Scheduler.ScheduleTellOnceCancelable(
            TimeSpan.FromSeconds(FontIOTimeoutSeconds),
            Self,
            FontIOTimeout.Instance,
            ActorRefs.NoSender);
        // Schedule a short check: if no FontStatusChanged arrives quickly, fonts are likely
        // already in desired state (e.g. deactivation for fonts not registered in the system).
        _noProgressSchedule = Context.System.Scheduler.ScheduleTellOnceCancelable(
            TimeSpan.FromSeconds(NoProgressTimeoutSeconds),
            Self,
            NoProgressTimeout.Instance,
            ActorRefs.NoSender);
        Become(WaitingForFontIO);
    }

    /// <summary>
    /// Handles FontStatusChanged notifications from FontSyncSupervisor.
    /// Tracks per-font success/failure based on record.State changes.
    /// </summary>
    private void HandleFontStatusChanged(FontStatusChanged message)
    {
        if (_fontStates == null || _fontStates.Count == 0) return;

        // Cancel no-progress timer — FontStatusChanged arrived, fonts are actively changing
        _noProgressSchedule?.Cancel();
        // This is cancelled on any FontStatusChanged, even one whose records match none of the
        // tracked md5s, because it runs before the records are matched.
        _noProgressSchedule = null;
        _receivedAnyFontStatus = true;

        // Any action other than Deactivate is judged as an activation.
        var isDeactivate = _pendingRequest?.Action == ProjectFontAction.Deactivate;

        // Process both Modified and Deleted records
        var allRecords = message.Modified.Concat(message.Deleted).ToList();

        Logger.Info("[ProjectFontStatusHandler] FontStatusChanged received - modified={ModifiedCount}, deleted={DeletedCount}, trackedMd5s={TrackedMd5s}",
            message.Modified.Count, message.Deleted.Count, string.Join(", ", _fontStates.Keys));

        foreach (var fontRecord in allRecords)
        {
            ApplyFontStatusChangedRecord(fontRecord, isDeactivate);
        }

        // Check if all fonts are no longer Pending (succeeded or failed)
        var pending = _fontStates.Values.Count(s => s == FontIOFontState.Pending);
        var succeeded = _fontStates.Values.Count(s => s == FontIOFontState.Succeeded);
        var failed = _fontStates.Values.Count(s => s == FontIOFontState.Failed);

        Logger.Info(
            "[ProjectFontStatusHandler] FontIO progress: pending={PendingCount}, succeeded={SucceededCount}, failed={FailedCount}",
            pending, succeeded, failed);

        if (pending == 0)
        {
            Logger.Info("[ProjectFontStatusHandler] All fonts processed by FontIO - transitioning to GraphQL phase");
            OnFontIOComplete();
        }
    }

    private void ApplyFontStatusChangedRecord(FontActivationRecord fontRecord, bool isDeactivate)
    {
        // The supervisor reports changes for all fonts, so records for md5s outside this request
        // are skipped. _fontStates uses the default ordinal comparer, so the record md5 must match
        // case exactly.
        if (string.IsNullOrEmpty(fontRecord.FontMd5) ||
            !_fontStates.ContainsKey(fontRecord.FontMd5))
        {
            return;
        }

        var md5 = fontRecord.FontMd5;

        // A later record for the same md5 overwrites an earlier result. States other than
        // Activated or Deactivated leave the entry as it was, so such a font can stay Pending
        // until a timer fires.
        if (isDeactivate)
        {
            if (fontRecord.State == FontActivationState.Deactivated)
            {
                _fontStates[md5] = FontIOFontState.Succeeded;
            }
            else if (fontRecord.State == FontActivationState.Activated)
            {
                _fontStates[md5] = FontIOFontState.Failed;
            }
        }
        else
        {
            if (fontRecord.State == FontActivationState.Activated)
            {
                _fontStates[md5] = FontIOFontState.Succeeded;
            }
            else if (fontRecord.State == FontActivationState.Deactivated)
            {
                _fontStates[md5] = FontIOFontState.Failed;
            }
        }

        // Error codes are kept even when the state above did not change. _fontErrorCodes compares
        // md5s case-insensitively.
        if (fontRecord.ErrorCode != FontActivationRequestErrorCode.None)
        {
            _fontErrorCodes[md5] = fontRecord.ErrorCode;
        }
    }

    /// <summary>
    /// Fires when 15s pass without any FontStatusChanged.
    /// Means fonts are already in desired state (e.g. deactivation for fonts not registered
    /// in the system). Mark all pending fonts as succeeded immediately.
    /// </summary>
    private void HandleNoProgressTimeout()
    {
        // Only act if no FontStatusChanged was received yet
        if (_receivedAnyFontStatus || _fontStates == null) return;

        Logger.Info("[ProjectFontStatusHandler] No FontStatusChanged received within {Seconds}s - fonts likely already in desired state, treating as succeeded",
            NoProgressTimeoutSeconds);

        // The ToList snapshot keeps the enumeration separate from the writes in the loop.
        foreach (var md5 in _fontStates.Keys.Where(k => _fontStates[k] == FontIOFontState.Pending).ToList())
        {
            _fontStates[md5] = FontIOFontState.Succeeded;
        }

        OnFontIOComplete();
    }

    /// <summary>
    /// Handles FontIO timeout - marks all unresolved fonts as timed out and proceeds.
    /// </summary>
    private void HandleFontIOTimeout()
    {
        Logger.Warning("[ProjectFontStatusHandler] FontIO timeout after {Seconds}s", FontIOTimeoutSeconds);

        if (_fontStates != null)
        {
            // Only fonts still Pending become Timeout. Fonts that already have a result keep it.
            foreach (var md5 in _fontStates.Keys.Where(k => _fontStates[k] == FontIOFontState.Pending).ToList())
            {
                _fontStates[md5] = FontIOFontState.Timeout;
            }
        }

        OnFontIOComplete();
    }

    /// <summary>
    /// Called when all fonts are no longer Pending (success/failed/timeout).
    /// Proceeds to combined response.
    /// </summary>
    private void OnFontIOComplete()
    {
        // The overall timer is cancelled here. The no-progress timer is cleared in ResetToIdle.
        _timeoutSchedule?.Cancel();
        _timeoutSchedule = null;

        if (_pendingWrapper == null || _pendingRequest == null || _fontStates == null)
        {
            Logger.Warning("[ProjectFontStatusHandler] Missing state on FontIO complete");
            ResetToIdle();
            return;
        }

        // Collect FontIO results
        var succeededMd5s = _fontStates.Where(kv => kv.Value == FontIOFontState.Succeeded).Select(kv => kv.Key).ToList();

        // Build fontIO results list for response (including PsName resolution and error details)
        var psNameByMd5 = (_fetchedFonts ?? new List<ProjectFontMd5Item>()).ToDictionary(f => f.Md5, f => f.PsName);
        var errorCodes = _fontErrorCodes ?? new Dictionary<string, FontActivationRequestErrorCode>();
        // psNameByMd5 above is built from the same list QueueFontIO keyed _fontStates on, so its
        // Md5s are already unique. Every tracked md5 gets one entry, and an ErrorCode only if a
        // record carried one.
        var fontIOResults = _fontStates.Select(kv => new FontIOResultEntry
        {
            Md5 = kv.Key,
            PsName = psNameByMd5.GetValueOrDefault(kv.Key),
            Status = kv.Value switch {
                FontIOFontState.Succeeded => "Succeeded",
                FontIOFontState.Failed => "Failed",
                FontIOFontState.Timeout => "Timeout",
                _ => "Unknown"
            },
            ErrorCode = errorCodes.TryGetValue(kv.Key, out var errCode) ? errCode.ToString() : null
        }).ToList();
        // Failed and Timeout both count here. For example, 5 fonts with 3 Succeeded, 1 Failed and
        // 1 Timeout give failedCount 2.
        var failedCount = _fontStates.Count(kv => kv.Value != FontIOFontState.Succeeded);

        Logger.Info("[ProjectFontStatusHandler] FontIO result: {SucceededCount} succeeded, {FailedCount} failed/timeout",
            succeededMd5s.Count, failedCount);

        // When nothing succeeded locally, no server mutation is attempted. The reply uses the same
        // keys as the combined response, without styles and gqlErrors.
        if (succeededMd5s.Count == 0)
        {
            // All failed in FontIO - skip GraphQL, respond with FontIO failure
            Logger.Warning("[ProjectFontStatusHandler] All fonts failed FontIO - skipping GraphQL");
            var failResponse = new Dictionary<string, object>
            {
                ["success"] = false,
                ["type"] = _pendingRequest.Type,
                ["action"] = _pendingRequest.Action,
                ["familyIds"] = _pendingRequest.FamilyIds ?? new List<string>(),
                ["styleIds"] = _pendingRequest.StyleIds ?? new List<string>(),
                ["errors"] = new[] { new { code = "FONTIO_FAILED", field = (string?)null, message = "All fonts failed local activation/deactivation" } },
                ["fontIO"] = new { success = false, results = fontIOResults }
            };
            SendCamelCaseResponse(_pendingWrapper, _pendingResponseEvent, failResponse);
            ResetToIdle();
            return;
        }

        // At least some fonts succeeded in FontIO - proceed to GraphQL
        _pendingFontIOResults = fontIOResults;
        _pendingTotalFailed = failedCount;
        _pendingSucceededMd5s = succeededMd5s;
        // Become comes before the async call so its piped result is received by WaitingForGraphQL.
        Become(WaitingForGraphQL);
        ExecuteGraphQLAsync().PipeTo(Self, success: data => new GraphQLCompleted(data), failure: ex => new GraphQLCompleted(ex));
    }

    /// <summary>
    /// Executes the style-level GraphQL mutation after FontIO.
    /// For activation: calls ActivateStylesAsync with the style IDs of the fetched fonts.
    /// For deactivation: calls DeactivateStylesAsync with the same style IDs.
    /// </summary>
    private async Task<object> ExecuteGraphQLAsync()
    {
        // Fields are read only before the first await, and after it only locals and the static
        // BuildStyleGqlData are used. The continuation may run off the actor thread, so it must
        // not touch actor state; the result comes back to the actor as GraphQLCompleted.
        var request = _pendingRequest!;
        // Style IDs are taken only from fetched fonts that succeeded locally, and Distinct
        // collapses fonts that share a style.
        var isActivate = request.Action == ProjectFontAction.Activate;

        // Extract styleIds from fetched font data
        var succeededMd5Set = new HashSet<string>(_pendingSucceededMd5s ?? new List<string>());
        IList<string> successfulStyleIds = (_fetchedFonts ?? new List<ProjectFontMd5Item>())
            .Where(f => !string.IsNullOrEmpty(f.StyleId) && succeededMd5Set.Contains(f.Md5))
            .Select(f => f.StyleId)
            .Distinct()
            .ToList();

        // Fallback: use request styleIds if no fetched data (should not happen for GraphQL path)
        if (successfulStyleIds.Count == 0 && request.StyleIds is { Count: > 0 })
        {
            // This is used only when no locally succeeded fetched font has a StyleId.
            successfulStyleIds = request.StyleIds;
        }

        // Returning an error wrapper instead of throwing sends this through the success path, so
        // the reply carries gqlErrors with NO_STYLE_IDS and styles set to null.
        if (successfulStyleIds.Count == 0)
        {
            Logger.Warning("[ProjectFontStatusHandler] No style IDs available for GraphQL mutation");
            return new StyleGqlDataWrapper
            {
                Errors = new List<ProjectFontError>
                {
                    new ProjectFontError { Code = "NO_STYLE_IDS", Message = "No style IDs to update on server" }
                }
            };
        }

        Logger.Info("[ProjectFontStatusHandler] Executing {Action} style mutation for {StyleCount} style IDs",
            request.Action, successfulStyleIds.Count);

        // Call style-level GraphQL mutation
        if (isActivate)
        {
            var activateRequest = new ActivateStylesRequest { StyleIds = successfulStyleIds };
            var styleResponse = await _gqlClient.ActivateStylesAsync(activateRequest);
            return BuildStyleGqlData(styleResponse);
        }
        else
        {
            var deactivateRequest = new DeactivateStylesRequest { StyleIds = successfulStyleIds };
            var styleResponse = await _gqlClient.DeactivateStylesAsync(deactivateRequest);
            return BuildStyleGqlData(styleResponse);
        }
    }

    #region Message Classes

    private sealed class FontIOTimeout
    {
        public static readonly FontIOTimeout Instance = new();
        private FontIOTimeout() { }
    }

    /// <summary>
    /// Fires if no FontStatusChanged arrives within NoProgressTimeoutSeconds.
    /// This means FontIO/FontSync had nothing to do - fonts are already in desired state.
    /// </summary>
    private sealed class NoProgressTimeout
    {
        public static readonly NoProgressTimeout Instance = new();
        private NoProgressTimeout() { }
    }

    #endregion

    private sealed class FamilyGqlDataWrapper
    {
        public ProjectFontFamilyConnection? Families { get; init; }
        public IList<ProjectFontError>? Errors { get; init; }
    }

    private sealed class StyleGqlDataWrapper
    {
        public ProjectFontStyleConnection? Styles { get; init; }
        public IList<ProjectFontError>? Errors { get; init; }
    }

    // Stored between FontIO complete and GraphQLCompleted
    private List<FontIOResultEntry>? _pendingFontIOResults;
    private int _pendingTotalFailed;
    private List<string>? _pendingSucceededMd5s;

    /// <summary>
    /// Per-font FontIO result entry for the response JSON.
    /// </summary>
    private sealed class FontIOResultEntry
    {
        public required string Md5 { get; init; }
        public required string Status { get; init; }
        public string? PsName { get; init; }
        public string? ErrorCode { get; init; }
    }

    /// <summary>
    /// Exactly one of Fonts or Error is set, depending on which constructor was used.
    /// </summary>
    private sealed class Md5FetchCompleted
    {
        public IList<ProjectFontMd5Item>? Fonts { get; }
        public Exception? Error { get; }

        public Md5FetchCompleted(IList<ProjectFontMd5Item> fonts) => Fonts = fonts;
        public Md5FetchCompleted(Exception error) => Error = error;
    }

    private sealed class FontIOQueueCompleted
    {
        public ZeroMqMessageWrapper<ProjectFontStatusRequest> Wrapper { get; }
        public ProjectFontStatusRequest Request { get; }
        public FontActivationDeactivationResponse? Response { get; }
        public Exception? Error { get; }

        public FontIOQueueCompleted(ZeroMqMessageWrapper<ProjectFontStatusRequest> wrapper,
                                      ProjectFontStatusRequest request, FontActivationDeactivationResponse response)
        { Wrapper = wrapper; Request = request; Response = response; }
        public FontIOQueueCompleted(ZeroMqMessageWrapper<ProjectFontStatusRequest> wrapper,
                                      ProjectFontStatusRequest request, Exception error)
        { Wrapper = wrapper; Request = request; Error = error; }
    }

    private sealed class GraphQLCompleted
    {
        public object? Data { get; }
        public Exception? Error { get; }
        public GraphQLCompleted(object data) => Data = data;
        public GraphQLCompleted(Exception error) => Error = error;
    }

    /// <summary>
    /// Handles GraphQL result after FontIO - builds combined response.
    /// </summary>
    private void HandleGraphQLCompleted(GraphQLCompleted message)
    {
        // The finally block returns the actor to Idle even if building or sending the response
        // throws.
        try
        {
        if (message.Error != null)
        {
            Logger.Error(message.Error, "[ProjectFontStatusHandler] GraphQL call failed after FontIO success, correlationId: {CorrelationId}",
                _pendingWrapper?.Context.CorrelationId ?? "N/A");

            // Here fontIO.success is true because at least one font succeeded locally. In
            // BuildCombinedResponse it is true only when none failed.
            var errorResponse = new Dictionary<string, object>
            {
                ["success"] = false,
                ["type"] = _pendingRequest!.Type,
                ["action"] = _pendingRequest.Action,
                ["familyIds"] = _pendingRequest.FamilyIds ?? new List<string>(),
                ["styleIds"] = _pendingRequest.StyleIds ?? new List<string>(),
                ["errors"] = new[] { new { code = "GRAPHQL_FAILED", field = (string?)null, message = $"GraphQL failed: {message.Error.Message}. FontIO succeeded for {_pendingSucceededMd5s?.Count ?? 0} fonts." } },
                ["fontIO"] = new { 
                    success = true,
                    results = _pendingFontIOResults ?? new List<FontIOResultEntry>()
                }
            };

            SendCamelCaseResponse(_pendingWrapper!, _pendingResponseEvent, errorResponse);
            return;
        }

        var camelCaseResponse = BuildCombinedResponse(
            _pendingRequest!,
            message.Data,
            _pendingFontIOResults ?? new List<FontIOResultEntry>(),
            _pendingTotalFailed);

        Logger.Info("[ProjectFontStatusHandler] GraphQL completed successfully - sending combined response (requestAction={RequestAction}, requestType={RequestType}, fontIOSucceeded={FontIOSucceeded}, fontIOFailed={FontIOFailed}, responseEvent={ResponseEvent}, target={Target}), CorrelationId: " +
                    (_pendingWrapper?.Context.CorrelationId ?? "N/A"),
            _pendingRequest.Action, _pendingRequest.Type,
            _pendingSucceededMd5s?.Count ?? 0, _pendingTotalFailed,
            _pendingResponseEvent.ToEventName(), _pendingWrapper!.Context.SenderId);

        SendCamelCaseResponse(_pendingWrapper, _pendingResponseEvent, camelCaseResponse);
        }
        finally
        {
            ResetToIdle();
        }
    }

    /// <summary>
    /// Builds combined response including FontIO results and GraphQL results.
    /// </summary>
    private static Dictionary<string, object> BuildCombinedResponse(
        ProjectFontStatusRequest request,
        object gqlData,
        List<FontIOResultEntry> fontIOResults,
        int failedCount)
    {
        // Example: 4 results with 1 failed gives fontIOSucceeded 3, so success is true,
        // fontIO.success is false, and errors holds PARTIAL_FONTIO_FAILURE with the message "1
        // font(s) failed local activate".
        var fontIOSucceeded = fontIOResults.Count - failedCount;
        var combined = new Dictionary<string, object>
        {
            ["success"] = fontIOSucceeded > 0,
            ["type"] = request.Type,
            ["action"] = request.Action,
            ["familyIds"] = request.FamilyIds ?? new List<string>(),
            ["styleIds"] = request.StyleIds ?? new List<string>(),
            ["fontIO"] = new
            {
                success = failedCount == 0,
                results = fontIOResults
            },
            ["errors"] = failedCount > 0
                ? new[] { new { code = "PARTIAL_FONTIO_FAILURE", field = (string?)null, message = $"{failedCount} font(s) failed local {request.Action.ToString().ToLowerInvariant()}" } }
                : Array.Empty<object>()
        };

        // ExecuteGraphQLAsync only produces StyleGqlDataWrapper. A null Styles or Errors is still
        // written as null, because the settings include null values.
        if (gqlData is FamilyGqlDataWrapper familyWrapper)
        {
            combined["families"] = familyWrapper.Families!;
            combined["gqlErrors"] = familyWrapper.Errors!;
        }
        else if (gqlData is StyleGqlDataWrapper styleWrapper)
        {
            combined["styles"] = styleWrapper.Styles!;
            combined["gqlErrors"] = styleWrapper.Errors!;
        }

        return combined;
    }

    private static StyleGqlDataWrapper BuildStyleGqlData(ProjectFontStyleResponse gqlResponse)
    {
        return new StyleGqlDataWrapper
        {
            Styles = gqlResponse.Styles,
            Errors = gqlResponse.Errors
        };
    }

    #endregion

    #region Response Sending

    /// <summary>
    /// Sends a camelCase response.
    /// </summary>
    private void SendCamelCaseResponse<T>(
        ZeroMqMessageWrapper<ProjectFontStatusRequest> wrapper,
        ZeroMqResponseEvent responseEvent,
        T responseData) where T : class
    {
        // Property and dictionary keys are camel-cased, and enums such as Type and Action are
        // written as camelCase strings. Null values are kept in the output.
        var jsonResponse = JsonConvert.SerializeObject(responseData, _camelCaseSettings);
        ZeroMqClient.SendEvent(wrapper.Context.SenderId, responseEvent.ToEventName(), jsonResponse, wrapper.Context.CorrelationId);
    }

    #endregion

    #region State Management

    /// <summary>
    /// Resets to Idle state and clears all per-request state.
    /// </summary>
    private void ResetToIdle()
    {
        Logger.Info("[ProjectFontStatusHandler] Resetting to Idle state - ready for next request");
        // Every per-request field is cleared before Become(Idle), because entering Idle unstashes
        // the next request, and it must not see this request's state.
        _timeoutSchedule?.Cancel();
        _timeoutSchedule = null;
        _noProgressSchedule?.Cancel();
        _noProgressSchedule = null;
        _fontStates = null;
        _fontErrorCodes = null;
        _pendingWrapper = null;
        _pendingRequest = null;
        _receivedAnyFontStatus = false;
        _pendingFontIOResults = null;
        _pendingTotalFailed = 0;
        _pendingSucceededMd5s = null;
        _fetchedFonts = null;
        Become(Idle);
    }

    /// <summary>
    /// Unsubscribes from font status changes on actor restart/shutdown.
    /// </summary>
    protected override void PostStop()
    {
        // Unsubscribing stops the supervisor from sending to this actor after it stops.
        _timeoutSchedule?.Cancel();
        _noProgressSchedule?.Cancel();
        _fontSyncSupervisor.Tell(new UnsubscribeFromFontStatusChanged(Self));
        base.PostStop();
    }

    #endregion
}
