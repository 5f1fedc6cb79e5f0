/*
 * Runs a background font-conflict scan as an Akka actor with three behaviours.
 * InitializeConflictResolution subscribes the actor to local font scan status and moves it from
 * NotInitialized to Idle. A BackgroundDetectionEnded status or a RescanActiveConflicts moves Idle
 * to Running and sends RunConflictScan to Self. The scan reads conflicting records from the CRUD
 * DB actor, enriches them through the metadata actor, classifies and plans each PsName with the
 * conflict engine, persists attempts, sends deactivations to the font sync supervisor and stores
 * the active conflicts. ConflictScanCompleted then either starts one queued rerun or returns the
 * actor to Idle.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.InstalledFonts.Contracts.ActorMessages;
using Quanero.InstalledFonts.Contracts.Enums;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Actors;

public class ConflictResolutionActor : QuaneroSupervisorReceiveActor
{
  private enum ConflictResolutionState
  {
    NotInitialized,
    Idle,
    Running
  }

  private readonly IFontConflictResolutionEngine _conflictEngine;
  private readonly ISyncContext _syncContext;
  private readonly IActorRef _crudDbActor;
  private readonly IActorRef _installedFontsSupervisor;
  private readonly IActorRef _metadataEnrichmentActor;
  private readonly IActorRef _fontSyncSupervisor;
  /// <summary>
  /// Mirrors the behaviour last passed to Become, which the actor cannot otherwise query;
  /// HandleInit and the Ignore log read it.
  /// </summary>
  private ConflictResolutionState _currentState;
  /// <summary>
  /// A single flag rather than a counter, so any number of triggers during one scan collapse into
  /// exactly one rerun.
  /// </summary>
  private bool _hasQueuedRequest;
  private readonly ILoggingAdapter _logger = Context.GetLogger();

  public ConflictResolutionActor(
    IActionActorWrapper actionActorWrapper,
    IActorDependencyResolver actorDependencyResolver,
    IFontConflictResolutionEngine conflictEngine,
    ISyncContext syncContext,
    IActorRef metadataEnrichmentActor)
    : base(actionActorWrapper)
  {
    _conflictEngine = conflictEngine;
    _syncContext = syncContext;
    _metadataEnrichmentActor = metadataEnrichmentActor;
    _crudDbActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDb);
    _installedFontsSupervisor =
      actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.InstalledFontsSupervisor);
    _fontSyncSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontSyncSupervisor);
    // The actor starts out accepting only init and destroy until it is initialized.
    SwitchToNotInitialized();
  }

  #region State Management

  private void SwitchToNotInitialized()
  {
    _currentState = ConflictResolutionState.NotInitialized;
    Become(NotInitializedState);
  }

  private void SwitchToIdle()
  {
    _currentState = ConflictResolutionState.Idle;
    Become(IdleState);
  }

  private void SwitchToRunning()
  {
    _currentState = ConflictResolutionState.Running;
    Become(RunningState);
  }

  private void NotInitializedState()
  {
    Receive<InitializeConflictResolution>(HandleInit);
    Receive<DestroyConflictResolution>(HandleDestroy);
    // ReceiveAny binds to the Ignore(object) overload, so every other message, scan status changes
    // included, is logged with the current state and dropped.
    ReceiveAny(Ignore);
  }

  private void IdleState()
  {
    // Handle scan status changes
    Receive<LocalFontsScanStatusChanged>(HandleScanStatusChangedIdle);
    Receive<RescanActiveConflicts>(HandleRescanRequestIdle);

    // A RunConflictScan arriving while idle is ignored
    Receive<RunConflictScan>(msg =>
    {
      // Both Idle triggers switch to Running before telling Self RunConflictScan, so this command
      // is expected only in Running; here it is only logged.
      Ignore("Unexpected RunConflictScan in Idle");
    });

    // Allow re-initialization or destruction
    Receive<InitializeConflictResolution>(HandleInit);
    Receive<DestroyConflictResolution>(HandleDestroy);
    ReceiveAny(Ignore);
  }

  /// <summary>
  /// Because HandleRunConflictScan is registered with ReceiveAsync, Akka suspends the mailbox while
  /// it awaits, so triggers, destroy and the completion message are all processed after the scan
  /// task ends.
  /// </summary>
  private void RunningState()
  {
    // Handle scan status changes
    Receive<LocalFontsScanStatusChanged>(HandleScanStatusChangedRunning);
    Receive<RescanActiveConflicts>(HandleRescanRequestRunning);

    // Handle the conflict scan command (ReceiveAsync for async operations)
    ReceiveAsync<RunConflictScan>(HandleRunConflictScan);

    // Handle scan completion
    Receive<ConflictScanCompleted>(HandleScanCompleted);

    // Allow destruction (but not re-initialization while running)
    Receive<InitializeConflictResolution>(HandleInit);
    Receive<DestroyConflictResolution>(HandleDestroy);
    ReceiveAny(Ignore);
  }

  #endregion

  #region Message Handlers

  /// <summary>
  /// Idempotent: a repeated init is acknowledged without subscribing a second time or changing
  /// state.
  /// </summary>
  private void HandleInit(InitializeConflictResolution e)
  {
    if (_currentState != ConflictResolutionState.NotInitialized)
    {
      Sender.Tell(new InitializeConflictResolutionResponse());
      return;
    }

    _logger.Info("Initializing ConflictResolutionActor");

    // Subscribe to scan status changes
    _installedFontsSupervisor.Tell(new SubscribeToLocalFontScanStatusChanged(Self));

    // Reset queued request flag
    _hasQueuedRequest = false;

    SwitchToIdle();
    Sender.Tell(new InitializeConflictResolutionResponse());
  }

  /// <summary>
  /// Accepted in every state; if it arrives during a scan it is handled after the scan finishes,
  /// and the ConflictScanCompleted sent by the scan then lands in NotInitialized and is ignored.
  /// </summary>
  private void HandleDestroy(DestroyConflictResolution e)
  {
    _logger.Info("Destroying ConflictResolutionActor");

    // Unsubscribe from scan status changes
    _installedFontsSupervisor.Tell(new UnsubscribeFromLocalFontScanStatusChanged(Self));

    // Reset queued request flag
    _hasQueuedRequest = false;

    SwitchToNotInitialized();
    Sender.Tell(new DestroyConflictResolutionResponse());
  }

  #endregion

  #region Idle State Handlers

  private void HandleScanStatusChangedIdle(LocalFontsScanStatusChanged message)
  {
    // Only the end of background detection starts a scan; every other status is dropped.
    if (message.Result.Status != LocalFontsScanStatus.BackgroundDetectionEnded)
    {
      _logger.Debug("Ignoring scan status: {0}", message.Result.Status);
      return;
    }

    _logger.Info("Local fonts scan completed - triggering conflict scan");

    // Reset queued request flag
    _hasQueuedRequest = false;

    SwitchToRunning();
    Self.Tell(new RunConflictScan());
  }

  private void HandleRescanRequestIdle(RescanActiveConflicts e)
  {
    _logger.Info("Manual rescan requested");

    // Reset queued request flag
    _hasQueuedRequest = false;

    SwitchToRunning();
    Self.Tell(new RunConflictScan());
  }

  #endregion

  #region Running State Handlers

  /// <summary>
  /// Same status filter as in Idle, but a match only queues a rerun because a scan is already in
  /// progress.
  /// </summary>
  private void HandleScanStatusChangedRunning(LocalFontsScanStatusChanged message)
  {
    if (message.Result.Status != LocalFontsScanStatus.BackgroundDetectionEnded)
      return;

    _hasQueuedRequest = true;
  }

  private void HandleRescanRequestRunning(RescanActiveConflicts e)
  {
    _hasQueuedRequest = true;
  }

  /// <summary>
  /// Every exit path tells Self ConflictScanCompleted, which is the only way out of Running; an
  /// early return without it would leave the actor stuck queuing requests.
  /// </summary>
  private async Task HandleRunConflictScan(RunConflictScan e)
  {
    _logger.Info("Starting conflict scan");

    // Step 1: Get unresolved conflicts from Local DB
    GetConflictingRecordsResponse conflictingRecordsResponse = await _crudDbActor.Ask<GetConflictingRecordsResponse>(new GetConflictingRecords());

    // On a DB read error the stored active conflicts are left as they are and no plans are made.
    if (conflictingRecordsResponse.Exception != null)
    {
      Self.Tell(new ConflictScanCompleted());
      return;
    }

    var conflictingRecords = conflictingRecordsResponse.ConflictingRecords;
    _logger.Info("Found {0} PsNames with conflicts", conflictingRecords.Count);

    // An empty result still persists an empty list so the stored active conflicts are cleared.
    if (conflictingRecords.Count == 0)
    {
      _logger.Info("No conflicts found - clearing active conflicts table");
      PersistActiveConflicts([]);
      Self.Tell(new ConflictScanCompleted());
      return;
    }

    // Step 2: Enrich conflict records with metadata
    List<ActiveFontConflictRecord> unenrichedRecords = conflictingRecords.Values
      .SelectMany(records => records)
      .Select(ActiveFontConflictRecord.Create)
      .ToList();

    EnrichConflictingFontsMetaDataResponse enrichmentResponse =
      await _metadataEnrichmentActor.Ask<EnrichConflictingFontsMetaDataResponse>(
        new EnrichConflictingFontsMetaData(unenrichedRecords));

    IReadOnlyDictionary<string, ActiveFontConflictRecord> enrichedRecordsDict =
      enrichmentResponse.EnrichedRecordsByActivationId;

    _logger.Info("Received {0} enriched records", enrichedRecordsDict.Count);

    // Step 3: Build ActiveFontConflicts entries from enriched records
    var allActiveConflicts = new List<ActiveFontConflicts>();

    // Iterates the original grouping to keep records under their PsName; the enriched dictionary
    // is keyed only by ActivationId.
    foreach (KeyValuePair<string, IReadOnlyList<FontActivationRecord>> kvp in conflictingRecords)
    {
      string psName = kvp.Key;
      List<ActiveFontConflictRecord> detectedConflicts = kvp.Value
        .Select(r =>
        {
          if (enrichedRecordsDict.TryGetValue(r.ActivationId, out ActiveFontConflictRecord? trackedRecord))
            return trackedRecord;

          // The fallback keeps an unenriched record in the conflict instead of dropping it, so a
          // PsName never loses members here.
          _logger.Warning("Missing enriched record for activationId: {0}, creating entry with empty metadata",
            r.ActivationId);
          return ActiveFontConflictRecord.Create(r);
        })
        .ToList();

      ConflictType classifiedConflictType = _conflictEngine.ClassifyConflictType(detectedConflicts);

      ActiveFontConflicts conflictEntry = new(psName, DateTime.UtcNow, classifiedConflictType, detectedConflicts);
      allActiveConflicts.Add(conflictEntry);
    }

    // Step 4: Filter out PsNames with pending resolution attempts (to avoid duplicate attempts)
    var psNamesSet = allActiveConflicts.Select(conflict => conflict.PsName).ToList();
    FilterPsNamesWithoutPendingAttemptsResponse filterResponse =
      await _crudDbActor.Ask<FilterPsNamesWithoutPendingAttemptsResponse>(
        new FilterPsNamesWithoutPendingAttempts(psNamesSet));

    // If filtering fails, all conflicts are still persisted but no attempts or deactivations are
    // created for this scan.
    if (filterResponse.Exception != null)
    {
      _logger.Warning(filterResponse.Exception, "Failed to filter psNames without pending attempts");
      PersistActiveConflicts(allActiveConflicts);
      Self.Tell(new ConflictScanCompleted());
      return;
    }

    // Matching ignores case, so a returned "arial-bold" keeps the conflict named "Arial-Bold".
    HashSet<string> psNamesWithoutPendingAttempts =
      filterResponse.PsNames.ToHashSet(StringComparer.OrdinalIgnoreCase);

    // Conflicts with pending attempts are left out of planning only; they remain in
    // allActiveConflicts and are persisted in step 8.
    List<ActiveFontConflicts> conflictsWithoutPendingAttempts = allActiveConflicts
      .Where(conflict => psNamesWithoutPendingAttempts.Contains(conflict.PsName))
      .ToList();

    _logger.Info("Found {0} conflicts, filtering returned {1} without pending attempts",
      allActiveConflicts.Count, conflictsWithoutPendingAttempts.Count);

    // Step 5: Create resolution attempts for deactivation sequence
    var resolutionAttempts = new List<FontConflictResolutionAttempt>();
    var deactivationRequests = new List<DeactivateFont>();

    foreach (ActiveFontConflicts activeConflict in conflictsWithoutPendingAttempts)
    {
      // Per-conflict try/catch: a failing plan skips only that PsName, which then gets no attempt
      // but is still persisted as active.
      try
      {
        ConflictResolutionInput resolutionInput = new(
          activeConflict.PsName,
          Array.Empty<ProcessingFontRecord>(),
          activeConflict.ConflictingRecords,
          _syncContext.UserId,
          ConflictResolutionDetectedBy.ActiveConflictsBackgroundScan);

        FontConflictResolutionAttempt attempt =
          _conflictEngine.Plan(resolutionInput);

        resolutionAttempts.Add(attempt);

        // Only items decided as Deactivate become requests; CorrelationId carries the AttemptId so
        // each deactivation can be tied back to its attempt.
        IEnumerable<DeactivateFont> attemptDeactivations = attempt.Items
          .Where(item => item.Decision == ConflictResolutionItemDecision.Deactivate)
          .Select(item => new DeactivateFont
          {
            FontMd5 = item.FontMd5,
            CorrelationId = attempt.AttemptId,
            Source = RequestSource.ConflictResolution,
            UserId = _syncContext.UserId,
            FontSource = item.Source,
            ActivationId = item.ActivationId,
            ActivationContextUpdateMode = ActivationContextUpdateMode.Ensure,
            ActivationContext = ActivationContextHelper.CreateWithReason("ConflictResolution")
          });

        deactivationRequests.AddRange(attemptDeactivations);
      }
      catch (Exception ex)
      {
        _logger.Error(ex, "Failed to create resolution plan for psName: {0}", activeConflict.PsName);
      }
    }

    // Step 6: Persist resolution attempts
    if (resolutionAttempts.Count > 0)
    {
      BulkUpdateEntityMessage<FontConflictResolutionAttempt> persistAttemptsMessage =
        new() { DbId = DbId.UnifiedDb, Entities = resolutionAttempts.ToArray() };
      // Fire-and-forget: the scan does not wait for the write before sending deactivations.
      _crudDbActor.Tell(persistAttemptsMessage);

      _logger.Info("Persisted {0} conflict resolution attempts", resolutionAttempts.Count);
    }

    // Step 7: Send deactivation requests to FontSyncSupervisor
    if (deactivationRequests.Count > 0)
    {
      _fontSyncSupervisor.Tell(new DeactivateFonts(deactivationRequests));
      _logger.Info("Sent {0} deactivation requests to FontSyncSupervisor", deactivationRequests.Count);
    }

    // Step 8: Persist active conflicts
    _logger.Info("Persisting {0} active conflicts to database", allActiveConflicts.Count);
    // Persists every classified conflict, including those filtered out for pending attempts and
    // those whose plan failed.
    PersistActiveConflicts(allActiveConflicts);

    Self.Tell(new ConflictScanCompleted());
  }

  /// <summary>
  /// Triggers received during the scan are already in the flag here, because they were queued ahead
  /// of this self-sent message; e.g. two rescans during a scan produce one more scan and then Idle.
  /// </summary>
  private void HandleScanCompleted(ConflictScanCompleted e)
  {
    if (_hasQueuedRequest)
    {
      _logger.Info("Queued request found - restarting conflict scan");
      _hasQueuedRequest = false;
      // The actor stays in Running, so the next RunConflictScan is handled by the async handler
      // directly.
      Self.Tell(new RunConflictScan());
    }
    else
    {
      _logger.Debug("No queued requests - switching to Idle");
      SwitchToIdle();
    }
  }

  #endregion

  #region Helpers

  private void Ignore(object message)
  {
    _logger.Debug("Ignoring message of type {0} while in {1} state", message.GetType().Name, _currentState);
  }

  private void Ignore(string reason)
  {
    _logger.Debug("Ignoring message: {0}", reason);
  }

  /// <summary>
  /// Copies the sequence into a list before building the message; the catch covers failures while
  /// enumerating as well as while sending.
  /// </summary>
  private void PersistActiveConflicts(IEnumerable<ActiveFontConflicts> conflicts)
  {
    try
    {
      List<ActiveFontConflicts> list = new();
      list.AddRange(conflicts);

      UpdateActiveFontConflicts updateMessage = new(list, null);
      _crudDbActor.Tell(updateMessage);
    }
    catch (Exception ex)
    {
      _logger.Error(ex, "Failed to persist active conflicts");
    }
  }

  /// <summary>
  /// Unsubscribes on stop regardless of state, so a never-initialized or already-destroyed actor
  /// also sends the request.
  /// </summary>
  protected override void PostStop()
  {
    // clean up subscriptions
    _installedFontsSupervisor.Tell(new UnsubscribeFromLocalFontScanStatusChanged(Self));
    base.PostStop();
  }

  #endregion
}
