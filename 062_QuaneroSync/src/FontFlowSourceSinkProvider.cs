/*
 * Feeds the font registration stream by polling the CRUD database actor for pending font
 * activation requests, turning each non-empty result into a batch, and totals batches at the
 * stream's end. CreateSourceStream builds an unfold source whose int state counts consecutive
 * empty polls. GenerateNextData does one poll, has the helper join the requests with their
 * activation records, and stamps every record with a shared batch id and start time. The source
 * completes on cancellation, at the empty-poll limit, or when a poll throws. CreateSink folds each
 * batch into running processed, activated and deactivated counts.
 */
using Akka;
using Akka.Actor;
using Akka.Streams;
using Akka.Streams.Dsl;
using Akka.Util;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

public class FontFlowSourceSinkProvider : IFontFlowSourceSinkProvider
{
    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly IFontFlowsHelper _fontFlowsHelper;
    private readonly SyncConfig _config;
    private readonly IActorDependencyResolver _actorDependencyResolver;
    /// <summary>
    /// The logger's category is the orchestrator type, so this class's entries are logged under
    /// that category.
    /// </summary>
    private readonly ILogger<FontRegistrationFlowOrchestrator> _logger;

    public FontFlowSourceSinkProvider(
        IActionActorWrapper actionActorWrapper,
        IFontFlowsHelper fontFlowsHelper,
        IOptions<SyncConfig> syncConfig,
        IActorDependencyResolver actorDependencyResolver,
        ILogger<FontRegistrationFlowOrchestrator> logger)
    {
        _actionActorWrapper = actionActorWrapper;
        _fontFlowsHelper = fontFlowsHelper;
        _actorDependencyResolver = actorDependencyResolver;
        _logger = logger;
        _config = syncConfig.Value;
    }

    public Akka.Streams.Dsl.Sink<FontRegistrationBatch, Task<StreamSinkDetails>> CreateSink()
    {
        return Akka.Streams.Dsl.Sink.Aggregate<FontRegistrationBatch, StreamSinkDetails>(
            StreamSinkDetails.Empty,
            (acc, batch) =>
            {
                // Every record adds to the processed count, including errored ones. Only records
                // with no error and an Activate or Deactivate action raise the other two counts,
                // and any other action is ignored.
                acc.ProcessedFontsCount += batch.Records.Count;
                foreach (var record in batch.Records
                    .Where(r => r.Error == FontActivationRequestErrorCode.None))
                {
                    switch (record.Action)
                    {
                        case FontRegistrationAction.Activate:
                            acc.ActivatedFontsCount++;
                            break;
                        case FontRegistrationAction.Deactivate:
                            acc.DeactivatedFontsCount++;
                            break;
                    }
                }

                return acc;
            }
        );
    }

    public Source<FontRegistrationBatch, NotUsed> CreateSourceStream(CancellationToken cancellationToken = default)
    {
        // The actor is resolved once, when the source is built, and reused for every poll.
        var crudDbActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);
        // Unfold state starts at 0 and holds the number of consecutive polls that found no
        // requests.
        return Source.UnfoldAsync<int, FontRegistrationBatch>(0, msg =>
            GenerateNextData(msg, crudDbActor, cancellationToken));
    }


    private async Task<Option<(int, FontRegistrationBatch)>> GenerateNextData(int msgCount, IActorRef crudDbActor,
        CancellationToken cancellationToken)
    {
        try
        {
            // Returning None completes the stream. For example, with a limit of 3, three empty
            // polls in a row take the count 0, 1, 2, 3, and the fourth call stops here without
            // querying.
            if (cancellationToken.IsCancellationRequested || msgCount >= _config.MaxBlankMsgCountToStopStream)
            {
                return Option<(int, FontRegistrationBatch)>.None;
            }

            // Each poll asks for page 1 only, with BatchSize as the page size.
            var paginationInput = new PaginationInput
            {
                Page = 1,
                PageSize = _config.BatchSize
            };

            var response = await _actionActorWrapper
                .AskActor<GetFontActivationRequestsResponse>(
                    crudDbActor,
                    new GetFontActivationRequestsMessage(paginationInput), cancellationToken);

            if (response.FontActivationRequests.Any())
            {
                var batchId = Guid.NewGuid().ToString();
                var batchStartTime = DateTime.UtcNow;

                // A second query loads the activation records for the same ids, and the helper
                // combines them with the requests into processing records.
                var activationIds = response.FontActivationRequests.Select(r => r.ActivationId);
                var erroredResponse = await _actionActorWrapper
                    .AskActor<GetActivationRecordsByIdsResponse>(
                        crudDbActor,
                        new GetActivationRecordsByIds(activationIds), cancellationToken
                    );
                IList<ProcessingFontRecord> collectionData = _fontFlowsHelper.ConvertToProcessingFontRecords(
                    response.FontActivationRequests, erroredResponse.ActivationRecords);

                // All records in one batch share one id and one UTC start time, taken before
                // conversion.
                foreach (var record in collectionData)
                {
                    record.BatchId = batchId;
                    record.BatchStartTime = batchStartTime;
                }

                var fontRegistration = new FontRegistrationBatch
                {
                    Records = collectionData,
                    BatchId = batchId
                };
                // Any non-empty result resets the empty-poll counter to zero.
                var newCount = 0;
                return Option<(int, FontRegistrationBatch)>.Create((newCount, fontRegistration));
            }
            else
            {
                // Waits before the next poll, then still emits an empty batch downstream and
                // raises the counter by one.
                await Task.Delay(_config.WaitTimeOutAfterBlankMsgMilliSeconds, cancellationToken);
                var newCount = msgCount + 1;
                return Option<(int, FontRegistrationBatch)>.Create((newCount, new FontRegistrationBatch()));
            }
        }
        catch (Exception ex)
        {
            // Any failure, including cancellation during the wait or during an ask, is logged here
            // and ends the stream through None instead of failing it.
            _logger.LogError(ex, "Error generating data for font registration flow");
            return Option<(int, FontRegistrationBatch)>.None;
        }
    }
}
