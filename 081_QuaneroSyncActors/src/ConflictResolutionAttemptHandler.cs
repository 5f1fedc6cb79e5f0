/*
 * Finalizes pending font conflict resolution attempts once none of their activation requests is
 * still Queued or InProgress, then fills in missing font metadata, classifies the conflict type
 * and bulk-saves the result. A pass starts on a ProcessAttemptOutcomes message, sent straight to
 * this actor once from PreStart and later handed to a cool-down queue actor on each repository
 * change, whose released messages come back through OnCoolDownEmit. A pass reads pending attempts
 * and their related requests from the CRUD database actor and computes outcomes for the ready
 * ones. It then posts them back to itself as AddConflictResolutionAttempts, whose handler
 * enriches, classifies and writes them through the same database actor.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Interfaces;

namespace Quanero.Sync.Actors;

/// <summary>
/// Handles conflict resolution attempt outcome updates and persistence.
/// 
/// PROCESSING TRIGGERS:
/// 1. RequestsModified event (Cooldown debounced - 30 seconds)
/// 2. PreStart initial message
/// 
/// PROCESSING FLOW:
/// 1. Query all pending attempts
/// 2. For each attempt, get related activation requests by correlation ID
/// 3. Check if ready for outcome update: no related request is Queued or InProgress
/// 4. Calculate outcome using the conflict resolution engine
/// 5. Enrich missing metadata, classify the conflict type and update attempts in database
/// </summary>
public class ConflictResolutionAttemptHandler : ReceiveActor
{
    #region Fields

    private readonly ILoggingAdapter _logger = Context.GetLogger();
    private readonly IFontActivationRequestsRepository _requestRepository;
    private readonly IFontConflictResolutionEngine _conflictEngine;
    private readonly IActorRef _crudDbActor;
    private readonly IActorRef _metadataEnrichmentActor;
    private readonly IActorRef _coolDownQueueActor;
    private readonly IActorRef _self;

    #endregion

    #region Constructor
    public ConflictResolutionAttemptHandler(
        IFontActivationRequestsRepository requestRepository,
        IFontConflictResolutionEngine conflictEngine,
        IActorDependencyResolver actorDependencyResolver,
        IUtilityActorsProvider utilityActorsProvider,
        IActorRef metadataEnrichmentActor)
    {
        _requestRepository = requestRepository;
        _conflictEngine = conflictEngine;
        _metadataEnrichmentActor = metadataEnrichmentActor;
        // Self is captured here because the repository event and the cool-down callback run
        // outside this actor's message context, where Akka.NET does not allow reading Self; those
        // paths use _self instead.
        _self = Self;

        _crudDbActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDatabaseActor);

        // The 30-second cool-down is fixed here rather than read from configuration.
        CoolDownQueueConfig coolDownConfig = new CoolDownQueueConfig
        {
            CoolDownPeriod = TimeSpan.FromSeconds(30)
        };

        // OnCoolDownEmit is the callback the cool-down actor invokes with each
        // ProcessAttemptOutcomes it releases, so repository changes reach this actor's mailbox
        // only through that actor.
        _coolDownQueueActor = utilityActorsProvider.CreateCoolDownQueueActor<ProcessAttemptOutcomes>(
            Context.System,
            coolDownConfig,
            OnCoolDownEmit);

        // The subscription lasts until PostStop removes it; until then the repository's delegate
        // keeps a reference to this actor.
        _requestRepository.RequestsModified += OnRequestsChanged;

        ReceiveAsync<ProcessAttemptOutcomes>(HandleProcessAttemptOutcomesAsync);
        ReceiveAsync<AddConflictResolutionAttempts>(HandleAddConflictResolutionAttemptsAsync);
    }

    #endregion

    #region Handlers
    protected override void PreStart()
    {
        base.PreStart();
        // The first pass goes directly to the mailbox and skips the cool-down, so outcomes left
        // pending before start are handled at once.
        _self.Tell(new ProcessAttemptOutcomes());
    }

    private void OnRequestsChanged(object? sender, EventArgs e)
    {
        // This may run on whichever thread raises the event, so it only does a Tell and touches no
        // actor state.
        _coolDownQueueActor.Tell(new ProcessAttemptOutcomes());
    }

    private void OnCoolDownEmit(ProcessAttemptOutcomes message)
    {
        _self.Tell(message);
    }

    /// <summary>
    /// ReceiveAsync keeps the mailbox suspended until this task finishes, so two passes never run
    /// at the same time.
    /// </summary>
    private async Task HandleProcessAttemptOutcomesAsync(ProcessAttemptOutcomes _)
    {
        try
        {
            _logger.Info("Processing conflict resolution attempt outcomes");

            // Step 1: Get all pending attempts
            GetPendingConflictResolutionAttemptsResponse attemptsResponse =
                await _crudDbActor.Ask<GetPendingConflictResolutionAttemptsResponse>(
                    new GetPendingConflictResolutionAttempts());

            // A failed read ends the pass with no retry; the next trigger starts a new one.
            if (attemptsResponse.Exception != null)
            {
                _logger.Warning(attemptsResponse.Exception, "Failed to get pending attempts");
                return;
            }

            IReadOnlyList<FontConflictResolutionAttempt> pendingAttempts = attemptsResponse.Attempts;

            if (pendingAttempts.Count == 0)
            {
                _logger.Debug("No pending attempts found");
                return;
            }

            List<FontConflictResolutionAttempt> attemptsToUpdate = new List<FontConflictResolutionAttempt>();

            foreach (FontConflictResolutionAttempt attempt in pendingAttempts)
            {
                // The attempt's AttemptId serves as the correlation ID of the activation requests
                // it spawned.
                IList<FontActivationRequest> relatedRequests = await GetRequestsByCorrelationIdAsync(attempt.AttemptId);
                // An attempt waits while any related request is Queued or InProgress; for example,
                // requests [Completed, InProgress] cause a skip. An attempt with no related
                // requests counts as ready, because Any on an empty list is false.
                if (relatedRequests.Any(r => r.Status is (RequestStatus.Queued or RequestStatus.InProgress))
                )
                    continue;

                FontConflictResolutionAttempt updatedAttempt = await UpdateAttemptOutcomeAsync(attempt);
                attemptsToUpdate.Add(updatedAttempt);
            }

            if (attemptsToUpdate.Count == 0)
            {
                _logger.Debug("No attempts ready for outcome update");
                return;
            }

            _logger.Info("Updated outcomes for {0} attempts, sending for metadata enrichment", attemptsToUpdate.Count);
            // Saving is deferred to a separate message, so enrichment and the database write run
            // only after this pass has finished.
            Self.Tell(new AddConflictResolutionAttempts(attemptsToUpdate));
        }
        catch (Exception ex)
        {
            // Any failure, including an Ask timeout, is logged here and does not escape the
            // handler.
            _logger.Error(ex, "Error processing attempt outcomes");
        }
    }

    private async Task<IList<FontActivationRequest>> GetRequestsByCorrelationIdAsync(string correlationId)
    {
        GetActivationRequestsByCorrelationIdResponse response =
            await _crudDbActor.Ask<GetActivationRequestsByCorrelationIdResponse>(
                new GetActivationRequestsByCorrelationIdMessage(correlationId));

        // A null list is treated as no requests, which makes the attempt ready.
        return response.Requests ?? new List<FontActivationRequest>();
    }

    /// <summary>
    /// Items already Completed are kept as they are; each pending item takes the current state of
    /// its activation record, fetched in one Ask, and is marked Completed. For example, A
    /// Completed, B pending with an Active record, and C pending with no record give [A, B(Active,
    /// Completed), C(Unknown, Completed)].
    /// </summary>
    private async Task<FontConflictResolutionAttempt> UpdateAttemptOutcomeAsync(FontConflictResolutionAttempt attempt)
    {
        _logger.Info("Updating outcome for attempt {0}", attempt.AttemptId);

        (IList<FontConflictResolutionAttemptItem> completedItems, IList<FontConflictResolutionAttemptItem> pendingItems) =
            attempt.Items.SplitBy(x => x.RequestStatus == ConflictResolutionItemRequestStatus.Completed);

        string[] activationIds = pendingItems.Select(i => i.ActivationId).ToArray();

        GetActivationRecordsByIdsResponse response =
            await _crudDbActor.Ask<GetActivationRecordsByIdsResponse>(
                new GetActivationRecordsByIds(activationIds));

        IReadOnlyDictionary<string, FontActivationRecord> activationRecordsById = response.ActivationRecords;

        // Completed items come first in the rebuilt list, followed by the former pending items in
        // their original order.
        List<FontConflictResolutionAttemptItem> allItems = new List<FontConflictResolutionAttemptItem>(completedItems);

        foreach (FontConflictResolutionAttemptItem item in pendingItems)
        {
            FontActivationState currentState =
                activationRecordsById.GetValueOrDefault(item.ActivationId)?.State ?? FontActivationState.Unknown;
            FontConflictResolutionAttemptItem updatedItem = item.WithUpdatedStateAndStatus(currentState,
                ConflictResolutionItemRequestStatus.Completed);

            allItems.Add(updatedItem);
        }

        // Calculate outcome based on all items' activation states
        ConflictResolutionAttemptAggregateOutcome outcome = _conflictEngine.GetAggregatedOutcome(allItems);

        // The aggregated outcome is computed over every item, so all items contribute to it, not
        // only the ones updated in this pass.
        return attempt.WithUpdatedItemsAndOutcome(allItems, outcome);
    }

    /// <summary>
    /// Attempts are enriched one after another, then all of them are written in a single bulk
    /// update to the unified database.
    /// </summary>
    private async Task HandleAddConflictResolutionAttemptsAsync(
        AddConflictResolutionAttempts message)
    {
        List<FontConflictResolutionAttempt> attemptsToSave = new();

        foreach (FontConflictResolutionAttempt attempt in message.Attempts)
        {
            FontConflictResolutionAttempt enrichedAttempt = await EnrichAndFinalizeAttemptAsync(attempt);
            attemptsToSave.Add(enrichedAttempt);
        }

        await _crudDbActor.Ask<BulkUpdateEntityResponse<FontConflictResolutionAttempt>>(
            new BulkUpdateEntityMessage<FontConflictResolutionAttempt>
            {
                DbId = DbId.UnifiedDb,
                Entities = attemptsToSave
            });
    }

    /// <summary>
    /// Returns true when an item still has incomplete metadata (FontName, Format, or Version is missing)
    /// and should be sent to the MetadataEnrichmentActor for lookup.
    /// </summary>
    private static bool IsMetadataEnrichmentNeeded(FontConflictResolutionAttemptItem item)
        => string.IsNullOrEmpty(item.FontName)
           || string.IsNullOrEmpty(item.Format)
           || string.IsNullOrEmpty(item.Version);

    /// <summary>
    /// Enriches incomplete items, classifies the conflict type, and finalizes the attempt.
    /// </summary>
    private async Task<FontConflictResolutionAttempt> EnrichAndFinalizeAttemptAsync(
        FontConflictResolutionAttempt attempt)
    {
        // When no item lacks metadata, the attempt is returned unchanged, so its ConflictType is
        // not reclassified in that case.
        List<FontConflictResolutionAttemptItem> itemsNeedingEnrichment = attempt.Items
            .Where(IsMetadataEnrichmentNeeded)
            .ToList();

        if (itemsNeedingEnrichment.Count == 0)
            return attempt;

        // This assignment compiles through IReadOnlyList covariance, which needs an attempt item
        // to be a reference type convertible to ActiveFontConflictRecord.
        IReadOnlyList<ActiveFontConflictRecord> recordsToEnrich = itemsNeedingEnrichment;

        EnrichConflictingFontsMetaDataResponse response =
            await _metadataEnrichmentActor.Ask<EnrichConflictingFontsMetaDataResponse>(
                new EnrichConflictingFontsMetaData(recordsToEnrich));

        IReadOnlyDictionary<string, ActiveFontConflictRecord> enrichedRecordsById =
            response.EnrichedRecordsByActivationId;

        List<FontConflictResolutionAttemptItem> enrichedItems = new();

        foreach (FontConflictResolutionAttemptItem item in attempt.Items)
        {
            // Items missing from the response are kept unchanged, including ones that needed
            // enrichment but were not returned.
            if (enrichedRecordsById.TryGetValue(item.ActivationId, out ActiveFontConflictRecord? enriched))
            {
                // Only FontName, StyleId, Format, Version and Provider come from the enriched
                // record; identity, decision, request status and activation state stay as they
                // were on the item.
                enrichedItems.Add(new FontConflictResolutionAttemptItem(
                    item.ActivationId,
                    enriched.FontName,
                    enriched.StyleId,
                    item.FontMd5,
                    item.FontPath,
                    enriched.Format,
                    enriched.Version,
                    item.Source,
                    enriched.Provider,
                    item.LockReason,
                    item.LastActivityTime,
                    item.ItemId,
                    item.Decision,
                    item.RequestStatus,
                    item.ActivationState
                ));
            }
            else
            {
                enrichedItems.Add(item);
            }
        }

        // Classify conflict type from enriched items
        IFontConflictResolutionEngine conflictEngine = _conflictEngine;
        // Cast relies on the same item-to-record conversion as the assignment above.
        ConflictType conflictType = conflictEngine.ClassifyConflictType(enrichedItems.Cast<ActiveFontConflictRecord>().ToList());

        // Only the conflict type and the items are replaced; the outcome, finalization time and
        // resolution details carry over.
        return new FontConflictResolutionAttempt(
            attempt.AttemptId,
            attempt.UserId,
            attempt.PsName,
            attempt.DetectedBy,
            attempt.DetectedAtUtc,
            conflictType,
            attempt.AggregateOutcome,
            attempt.FinalizedAtUtc,
            enrichedItems,
            attempt.ResolutionDetails
        );
    }
    #endregion

    protected override void PostStop()
    {
        // Unsubscribing stops repository events from reaching an actor that has stopped.
        _requestRepository.RequestsModified -= OnRequestsChanged;
        base.PostStop();
    }
}
