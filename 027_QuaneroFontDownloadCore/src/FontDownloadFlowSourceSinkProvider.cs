using Akka;
using Akka.Actor;
using Akka.Streams.Dsl;
using Akka.Util;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Requests;
using Quanero.FontDownload.Contracts.Config;
using Quanero.FontDownload.Contracts.Interfaces;
using Quanero.FontDownload.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.FontDownload.Core
{
    /// <summary>
    /// Provides source and sink configurations for FontDownloadFlow.
    /// </summary>
    public class FontDownloadFlowSourceSinkProvider : IFontDownloadFlowSourceSinkProvider
    {
        // ReSharper disable once ConvertToPrimaryConstructor
        public FontDownloadFlowSourceSinkProvider(
            ILogger<FontDownloadFlowSourceSinkProvider> logger,
            IActorDependencyResolver actorDependencyResolver,
            IOptions<FontDownloadFlowConfig> config)
        {
            _logger = logger;
            _actorDependencyResolver = actorDependencyResolver;
            _config = config.Value;
            // The ask timeout is fixed at 30 seconds rather than read from config.
            _askTimeout = TimeSpan.FromSeconds(30);
        }

        readonly ILogger<FontDownloadFlowSourceSinkProvider> _logger;
        readonly IActorDependencyResolver _actorDependencyResolver;
        readonly FontDownloadFlowConfig _config;
        readonly TimeSpan _askTimeout;

        /// <summary>
        /// Creates a source stream for font download requests.
        /// </summary>
        /// <param name="lane">The download lane to filter by (Interactive for high priority, Bulk for low).</param>
        /// <param name="cancellationToken">Cancellation token to stop the stream.</param>
        /// <returns>A source that emits compact font download request data.</returns>
        public Source<IEnumerable<FontDownloadProcessingItem>, NotUsed> CreateSourceStream(
            DownloadLane lane, 
            CancellationToken cancellationToken = default)
        {
            var crudDbActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);
            // The unfold state is the number of consecutive empty polls, starting at 0.
            return Source.UnfoldAsync(
                0,
                (int msgCount) => GenerateNextData(crudDbActor, lane, msgCount, cancellationToken));
        }

        /// <summary>
        /// Creates a sink that aggregates font download results.
        /// </summary>
        /// <returns>A sink that produces aggregated statistics about processed font downloads.</returns>
        public Sink<IEnumerable<FontDownloadProcessingItem>, Task<FontDownloadStreamSinkDetails>> CreateSink()
        {
            // Every item counts as processed. It counts as successful only with no error code, so
            // signed URL, file name and download failures all count as failed. Empty batches add
            // nothing.
            return Sink.Aggregate<IEnumerable<FontDownloadProcessingItem>, FontDownloadStreamSinkDetails>(
                FontDownloadStreamSinkDetails.Empty,
                (acc, items) =>
                {
                    foreach (var item in items)
                    {
                        acc.ProcessedFontsCount++;
                        if (item.ErrorCode == FontDownloadRequestErrorCode.None)
                        {
                            acc.SuccessfulDownloadsCount++;
                        }
                        else
                        {
                            acc.FailedDownloadsCount++;
                        }
                    }

                    return acc;
                });
        }

        /// <summary>
        /// Generates compact font download processing items for the source stream.
        /// </summary>
        /// <param name="dbActor">Database actor reference.</param>
        /// <param name="lane">The download lane to fetch requests for.</param>
        /// <param name="msgCount">Message counter for tracking empty batches.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Next batch of data or None if stream should end.</returns>
        private async Task<Option<(int, IEnumerable<FontDownloadProcessingItem>)>> GenerateNextData(
            IActorRef dbActor,
            DownloadLane lane,
            int msgCount,
            CancellationToken cancellationToken)
        {
            try
            {
                // The stream ends when cancelled, or after MaxBlankMsgCountToStopStream empty
                // polls in a row. For example, a limit of 5 with a 1000 ms wait ends it after
                // about 5 s of idle polling plus query time. A limit of 0 ends it before the first
                // query.
                if (cancellationToken.IsCancellationRequested || msgCount >= _config.MaxBlankMsgCountToStopStream)
                {
                    return Option<(int, IEnumerable<FontDownloadProcessingItem>)>.None;
                }

                // Every poll asks for page 1, with up to MaxRecordsToProcessPerBatch rows of this
                // lane.
                var getCompactRequestsMessage = new GetFontDownloadRequestsMessage(
                    new PaginationInput
                    {
                        Page = 1,
                        PageSize = _config.MaxRecordsToProcessPerBatch
                    },
                    null,
                    lane);

                // An ask timeout, or a cancellation during the ask or the delay, throws into the
                // catch below and ends the stream.
                var compactResponse =
                    await dbActor.Ask<GetFontDownloadRequestsResponse>(
                        getCompactRequestsMessage,
                        _askTimeout,
                        cancellationToken);

                // Use the selected lane-specific data
                var compactFonts = compactResponse.FontDownloadRequests;

                // If compact fonts are available, use them
                if (compactFonts.Count > 0)
                {
                    // All items of one batch share this id and timestamp.
                    var batchId = Guid.NewGuid().ToString();
                    var batchCreatedAt = DateTime.UtcNow;

                    var result = compactFonts.Select(r =>
                        FontDownloadProcessingItem.FromRequest(r, batchId, batchCreatedAt)).ToList();

                    // Any non-empty batch resets the empty-poll counter to 0.
                    return Option<(int, IEnumerable<FontDownloadProcessingItem>)>.Create((0, result));
                }

                // If fonts are not available, wait and try again
                await Task.Delay(_config.TimeToWaitAfterLastBlankMsgMilliseconds, cancellationToken);
                // The empty batch is still emitted downstream, and the counter goes up by one.
                return Option<(int, IEnumerable<FontDownloadProcessingItem>)>.Create(
                    (msgCount + 1, Array.Empty<FontDownloadProcessingItem>()));
            }
            catch (Exception ex)
            {
                // Errors complete the stream instead of failing it, so the sink still yields the
                // counts gathered so far.
                _logger.LogError(ex, "Error generating data for font download flow");
                return Option<(int, IEnumerable<FontDownloadProcessingItem>)>.None;
            }
        }
    }
}
