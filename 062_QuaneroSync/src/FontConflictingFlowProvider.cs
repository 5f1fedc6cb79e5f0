/*
 * Builds Akka.NET stream stages that find, block and resolve conflicts between font records that
 * share a FontPsName, each stage wrapping one private method with SelectAsyncUnordered at
 * parallelism 1 so batches pass through one at a time. Identification asks the activation table
 * actor for existing records and stores the other records as each eligible record's
 * ConflictingRecords, which the resolution stage then reads. The guard fails conflicting records
 * outright, while resolution asks the conflict engine for a plan per font, blocks some records and
 * puts deactivation requests for the losing activations at the front of the batch. Plans collect
 * in the batch's ConflictResolutionAttempts until the persistence stage turns finished records
 * into terminal items, sends the attempts to the supervisor actor and empties the list.
 */
using Akka.Actor;
using Akka.Streams.Dsl;

using Quanero.Database.Contracts;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Extensions;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;


namespace Quanero.Sync
{
    public class FontConflictingFlowProvider : IFontConflictingFlowProvider
    {
        private readonly IFontFlowsHelper _fontFlowsHelper;
        private readonly IActionActorWrapper _actionActorWrapper;
        private readonly IActorDependencyResolver _actorDependencyResolver;
        private readonly IFontConflictResolutionEngine _conflictEngine;
        private readonly ISyncContext _syncContext;

        public FontConflictingFlowProvider(
            IFontFlowsHelper fontFlowsHelper,
            IActionActorWrapper actionActorWrapper,
            IActorDependencyResolver actorDependencyResolver,
            IFontConflictResolutionEngine conflictEngine,
            ISyncContext syncContext)
        {
            _fontFlowsHelper = fontFlowsHelper;
            _actionActorWrapper = actionActorWrapper;
            _actorDependencyResolver = actorDependencyResolver;
            _conflictEngine = conflictEngine;
            _syncContext = syncContext;
        }

        /// <summary>
        /// With parallelism 1, only one batch is in flight at a time, so unordered output cannot
        /// overtake an earlier batch.
        /// </summary>
        public Flow<FontRegistrationBatch, FontRegistrationBatch, Akka.NotUsed> CreateConflictingFontsGuardFlow() =>
            Flow.Create<FontRegistrationBatch>()
                .SelectAsyncUnordered(1, GuardConflictingFonts);

        public Flow<FontRegistrationBatch, FontRegistrationBatch, Akka.NotUsed> CreateConflictingFontsResolutionFlow() =>
            Flow.Create<FontRegistrationBatch>()
                .SelectAsyncUnordered(1, ResolveConflictingFonts);

        public Flow<FontRegistrationBatch, FontRegistrationBatch, Akka.NotUsed> CreateConflictingFontsIdentificationFlow() =>
            Flow.Create<FontRegistrationBatch>()
                .SelectAsyncUnordered(1, batch => IdentifyConflictingFonts(batch));

        public Flow<FontRegistrationBatch, FontRegistrationBatch, Akka.NotUsed> CreateConflictingActivationTypeRequestsResolutionFlow() =>
            Flow.Create<FontRegistrationBatch>()
                .SelectAsyncUnordered(1, ResolveConflictingActivationTypeRequests);

        public Flow<FontRegistrationBatch, FontRegistrationBatch, Akka.NotUsed> CreateConflictResolutionAttemptPersistenceFlow() =>
            Flow.Create<FontRegistrationBatch>()
                .SelectAsyncUnordered(1, UpdateConflictResolutionOutcomes);

        /// <summary>
        /// Marks every eligible record that has conflicting fonts as failed with FontIsConflicting
        /// and leaves the others untouched; the batch is returned synchronously through
        /// Task.FromResult.
        /// </summary>
        private Task<FontRegistrationBatch> GuardConflictingFonts(FontRegistrationBatch batch)
        {
            // Both predicates are combined with PredicateLogic.And, so a record is picked only
            // when it is eligible and has conflicts.
            var conflictingRecords = batch.Records
                .Where(PredicateLogic.And,
                    _fontFlowsHelper.IsEligibleForConflictProcessing,
                    _fontFlowsHelper.HasConflictingFonts);

            foreach (var record in conflictingRecords)
            {
                record.Error = FontActivationRequestErrorCode.FontIsConflicting;
                record.ErrorMessage = "Font is conflicting";
                record.MarkCompleted();
                // Stage is assigned after MarkCompleted, so Completing is the value the record
                // ends with.
                record.Stage = FontActivationRequestStage.Completing;
            }

            return Task.FromResult(batch);
        }

        /// <summary>
        /// For each FontPsName, asks the conflict engine to plan a resolution, fails records the
        /// plan blocks and adds deactivation requests for activations the plan marks as Lost.
        /// </summary>
        private Task<FontRegistrationBatch> ResolveConflictingFonts(FontRegistrationBatch batch)
        {
            var additionalRecords = new List<ProcessingFontRecord>();
            var conflictingRecords = batch.Records
                .Where(PredicateLogic.And,
                    _fontFlowsHelper.IsEligibleForConflictProcessing,
                    _fontFlowsHelper.HasConflictingFonts)
                .ToList();

            // With no conflicting records, the batch comes back unchanged and no attempt is
            // recorded.
            if (conflictingRecords.Count == 0)
            {
                return Task.FromResult(batch);
            }

            // Grouping ignores case, so records for "Arial-Bold" and "arial-bold" share one plan
            // and one attempt.
            var groupedRecords = conflictingRecords
                .GroupBy(r => r.FontPsName, StringComparer.OrdinalIgnoreCase);

            foreach (var group in groupedRecords)
            {
                var fontPsName = group.Key;
                // DistinctBy below keeps ToDictionary from throwing when two records in the group
                // list the same existing activation; the dictionary then serves as the lookup for
                // Lost items.
                var records = group.ToList();

                // Build activation records from conflicting records
                var conflictingActivationRecords = records
                    .SelectMany(r => r.ConflictingRecords)
                    .DistinctBy(r => r.ActivationId)
                    .ToDictionary(
                        r => r.ActivationId!,
                        r => r);

                // Build candidate records from the conflicting activation records
                var candidateRecords = new List<ActiveFontConflictRecord>();
                candidateRecords.AddRange(conflictingActivationRecords.Values
                    .Select(ActiveFontConflictRecord.Create));
                // The candidates are copied into a read-only list before they go into the engine
                // input.
                IReadOnlyList<ActiveFontConflictRecord> candidates = [.. candidateRecords];

                var conflictInput = new ConflictResolutionInput(
                    fontPsName,
                    records,
                    candidates,
                    _syncContext.UserId,
                    ConflictResolutionDetectedBy.Activation);

                var attempt = _conflictEngine.Plan(conflictInput);
                // The attempt is kept on the batch so the persistence stage can later fill in item
                // outcomes.
                batch.ConflictResolutionAttempts.Add(attempt);

                // Link attempt to records
                foreach (var record in records)
                {
                    // Every record in the group is linked to the attempt, whatever its decision,
                    // so the persistence stage can match it by ActivationId and attempt id.
                    record.ConflictResolutionAttemptId = attempt.AttemptId;
                    var attemptItem = attempt.Items
                        .FirstOrDefault(item => string.Equals(item.ActivationId, record.ActivationId,
                            StringComparison.OrdinalIgnoreCase));

                    // Only a Block decision fails the record; records with another decision, or
                    // with no item in the plan, go on through the pipeline.
                    if (attemptItem?.Decision == ConflictResolutionItemDecision.Block)
                    {
                        FailBlockedActivation(record);
                    }
                }

                // Create deactivation records for items that should be deactivated
                var recordsToDeactivate = attempt.Items
                    .Where(item => item.Decision == ConflictResolutionItemDecision.Lost)
                    .Select(item => conflictingActivationRecords[item.ActivationId!])
                    .ToList();

                // The deactivation requests are tagged with the attempt id, so their later results
                // update this attempt's items.
                additionalRecords.AddRange(CreateDeactivationRequestForConflictingRecords(recordsToDeactivate, attempt.AttemptId));
            }

            // New deactivation records go ahead of the original ones; for example, two
            // deactivations and three original records give a batch of five with the deactivations
            // first.
            batch.Records = [.. additionalRecords, .. batch.Records];

            return Task.FromResult(batch);
        }

        /// <summary>
        /// Turns the losing activations into deactivation requests, stamps them with the attempt id
        /// and returns only those that pass deactivation validation.
        /// </summary>
        private IEnumerable<ProcessingFontRecord> CreateDeactivationRequestForConflictingRecords(
            List<FontActivationRecord> recordsToDeactivate, string correlationId)
        {
            // An empty list returns at once without calling the helper.
            if (recordsToDeactivate.Count == 0)
            {
                return [];
            }

            var deactivationRecords = _fontFlowsHelper.CreateConflictingFontsDeactivationRequests(recordsToDeactivate,
                RequestSource.ConflictResolution,
                FontActivationState.Deactivating, correlationId);

            foreach (var deactivationRecord in deactivationRecords)
            {
                // The attempt id passed as correlationId is also set here, which is what the
                // persistence stage matches on.
                deactivationRecord.ConflictResolutionAttemptId = correlationId;
            }

            // The filter is lazy, so validation runs when the caller enumerates the result in
            // AddRange.
            return deactivationRecords
                .Where(r => _fontFlowsHelper.ValidateRequestForDeactivation(r).IsValid);
        }

        /// <summary>
        /// Closes a record that the plan blocked in favour of existing fonts with higher priority.
        /// </summary>
        private static void FailBlockedActivation(ProcessingFontRecord record)
        {
            record.Error = FontActivationRequestErrorCode.ActivationTypeConflictExists;
            record.ErrorMessage = "Font activation is blocked by existing conflicting fonts with higher priority";
            record.MarkCompleted();
            record.Stage = FontActivationRequestStage.Completing;
        }

        /// <summary>
        /// Adds the ResolveTypeConflict action to every record in the batch that the helper reports
        /// as having a conflicting activation type, eligible for conflict processing or not.
        /// </summary>
        private Task<FontRegistrationBatch> ResolveConflictingActivationTypeRequests(FontRegistrationBatch batch)
        {
            foreach (var record in batch.Records.Where(_fontFlowsHelper.HasConflictingActivationType))
            {
                record.RequiredActions.Add(FontRegistrationAction.ResolveTypeConflict);
            }

            return Task.FromResult(batch);
        }

        /// <summary>
        /// The flow calls this without a token, so the default token is used for the actor request.
        /// </summary>
        private async Task<FontRegistrationBatch> IdentifyConflictingFonts(
            FontRegistrationBatch batch,
            CancellationToken cancellationToken = default)
        {
            var eligibleRecords = batch.Records
                .Where(_fontFlowsHelper.IsEligibleForConflictProcessing)
                .ToList();

            // When no record is eligible, the activation table actor is not asked at all.
            if (eligibleRecords.Count == 0)
            {
                return batch;
            }

            // Get conflicting records via actor
            var activationTableActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.ActivationTable);
            // One request covers every distinct font name in the batch, compared
            // case-insensitively, so there is a single round trip per batch.
            var getConflictingMsg = new GetConflictingRecords(
                eligibleRecords.Select(r => r.FontPsName).Distinct(StringComparer.OrdinalIgnoreCase).ToList());

            var conflictResponse = await _actionActorWrapper.AskActor<GetConflictingRecordsResponse>(activationTableActor, getConflictingMsg, cancellationToken);

            // Enrich records with conflict data
            foreach (var record in eligibleRecords)
            {
                // A font missing from the response, or mapped to null, gives an empty list instead
                // of failing.
                var conflictingForFont = conflictResponse.ConflictingRecords.GetValueOrDefault(record.FontPsName, []) ?? [];
                // An entry is dropped if it has the record's own FontPath (ignoring case) or its
                // own ActivationId; for example, an entry with a different path but the same
                // ActivationId is dropped, so a record never conflicts with itself.
                record.ConflictingRecords = conflictingForFont
                    .Where(x => !string.Equals(x.FontPath, record.FontPath, StringComparison.OrdinalIgnoreCase)
                                && x.ActivationId != record.ActivationId)
                    .ToList();
            }

            return batch;
        }

        /// <summary>
        /// Copies each attempt's items with the state of the record that answered them, recomputes
        /// the attempt's outcome, sends the attempts to the supervisor actor and clears them from
        /// the batch.
        /// </summary>
        private Task<FontRegistrationBatch> UpdateConflictResolutionOutcomes(FontRegistrationBatch batch)
        {
            if (batch.ConflictResolutionAttempts.Count == 0)
            {
                return Task.FromResult(batch);
            }

            // The supervisor actor is resolved only when there are attempts to send.
            var requestTableActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontSyncSupervisor);

            // Pre-index records by ActivationId for O(1) lookups instead of O(N) FirstOrDefault inside the loop
            var recordsByActivationId = batch.Records
                .Where(r => !string.IsNullOrEmpty(r.ActivationId))
                .GroupBy(r => r.ActivationId!, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.ToList(), StringComparer.OrdinalIgnoreCase);

            var updatedAttempts = new List<FontConflictResolutionAttempt>();

            foreach (var attempt in batch.ConflictResolutionAttempts)
            {
                var updatedItems = new List<FontConflictResolutionAttemptItem>();

                foreach (var item in attempt.Items)
                {
                    // Takes the first record with this ActivationId that is also linked to this
                    // attempt, so records from other attempts are ignored.
                    var resolvedRecord = recordsByActivationId
                        .GetValueOrDefault(item.ActivationId, [])?
                        .FirstOrDefault(r => r.ConflictResolutionAttemptId == attempt.AttemptId);

                    // Items already terminal, items without a linked record and records whose
                    // Status is still Unknown are kept unchanged.
                    if (item.RequestStatus == ConflictResolutionItemRequestStatus.Terminal
                        || resolvedRecord is null
                        || resolvedRecord.Status == RequestStatus.Unknown)
                    {
                        updatedItems.Add(item);
                        continue;
                    }

                    // The item takes the record's FontActivationState and becomes Terminal, so
                    // later passes leave it alone.
                    var updatedItem = item.WithUpdatedStateAndStatus(
                        resolvedRecord.FontActivationState,
                        ConflictResolutionItemRequestStatus.Terminal);

                    updatedItems.Add(updatedItem);
                }

                // The outcome is recomputed from all items, both the updated ones and those left
                // unchanged.
                var updatedOutcome = _conflictEngine.GetAggregatedOutcome(updatedItems);
                var updatedAttempt = attempt.WithUpdatedItemsAndOutcome(updatedItems, updatedOutcome);

                updatedAttempts.Add(updatedAttempt);
            }

            if (updatedAttempts.Count > 0)
            {
                // Tell is one-way: the stage does not wait for the actor to store the attempts.
                requestTableActor.Tell(new AddConflictResolutionAttempts(updatedAttempts));
            }

            // Clearing means these attempts are not sent again if the same batch reaches this
            // stage another time.
            batch.ConflictResolutionAttempts.Clear();

            return Task.FromResult(batch);
        }
    }
}
