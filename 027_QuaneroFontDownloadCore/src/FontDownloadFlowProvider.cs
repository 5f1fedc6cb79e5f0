/*
 * Builds the Akka.Streams stages of a font download pipeline, each taking and returning batches of
 * FontDownloadProcessingItem. The fetch, download and database stages hand the real work to
 * IFontDownloadFlowsHelper. The font cache, notification, audit and logging stages only send actor
 * messages or write logs, then pass the batch on unchanged, so they can be placed one after
 * another. Actor references are resolved once, when each flow is created, and every batch through
 * that flow reuses them. Batch size, parallelism and regrouping timeout come from
 * FontDownloadFlowConfig, read once in the constructor.
 */
using Akka.Actor;
using Akka.Streams.Dsl;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Audit.Contracts.Models;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontDownload.Contracts.Config;
using Quanero.FontDownload.Contracts.Interfaces;
using Quanero.FontDownload.Contracts.Models;
using Quanero.Logger.Contracts.Extensions;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.FontDownload.Core;

public class FontDownloadFlowProvider : IFontDownloadFlowProvider
{
    private readonly IFontDownloadFlowsHelper _flowsHelper;
    private readonly IActorDependencyResolver _actorDependencyResolver;
    private readonly ILogger<FontDownloadFlowProvider>? _logger;
    private readonly FontDownloadFlowConfig _config;
    private readonly IEnumerable<IFontDownloadAuditEventHelper> _fontDownloadAuditEventHelpers;

    public FontDownloadFlowProvider
    (IFontDownloadFlowsHelper flowsHelper,
        IActorDependencyResolver actorDependencyResolver,
        IOptions<FontDownloadFlowConfig> config, ILogger<FontDownloadFlowProvider>? logger,
        IEnumerable<IFontDownloadAuditEventHelper> fontDownloadAuditEventHelpers)
    {
        _flowsHelper = flowsHelper;
        _actorDependencyResolver = actorDependencyResolver;
        _logger = logger;
        _config = config.Value;
        _fontDownloadAuditEventHelpers = fontDownloadAuditEventHelpers;
    }

    /// <summary>
    /// With parallelism 1, only one batch is fetched at a time, and the next batch waits until the
    /// previous FetchSignedUrls call completes.
    /// </summary>
    public Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, Akka.NotUsed>
        CreateFetchUrlsFlow() =>
        Flow.Create<IEnumerable<FontDownloadProcessingItem>>().SelectAsyncUnordered(
            parallelism: 1,
            async items => { return await _flowsHelper.FetchSignedUrls(items); });

    /// <summary>
    /// Splits each batch into single items, runs up to DownloadParallelism downloads at once and
    /// emits them in completion order, not input order. GroupedWithin then rebuilds batches,
    /// emitting when DownloadBatchSize items are collected or when the timeout passes with at least
    /// one item. For example, with size 50 and 500 ms, 20 finished downloads followed by a stall go
    /// out as a batch of 20. Output batches therefore need not match input batches. The final
    /// Select returns its input unchanged.
    /// </summary>
    public
        Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, Akka.NotUsed>
        CreateDownloadFlow(CancellationToken cancellationToken) =>
        Flow.Create<IEnumerable<FontDownloadProcessingItem>>()
            .SelectMany(items => items)
            .SelectAsyncUnordered(_config.DownloadParallelism,
                async item => await _flowsHelper.PerformDownload(item, cancellationToken))
            .GroupedWithin(_config.DownloadBatchSize,
                TimeSpan.FromMilliseconds(_config.DownloadBatchTimeoutMilliSeconds))
            .Select(results => results);

    /// <summary>
    /// Database updates run one batch at a time, so batches are written in the order they arrive.
    /// </summary>
    public Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, Akka.NotUsed>
        CreateDatabaseUpdateFlow() =>
        Flow
            .Create<IEnumerable<FontDownloadProcessingItem>>()
            .SelectAsyncUnordered(parallelism: 1, async items =>
                await _flowsHelper.UpdateDatabaseBatchAsync(items));

    public Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, Akka.NotUsed>
        CreateFontCacheUpdateFlow()
    {
        var crudDbActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDatabaseHandler);

        return Flow
            .Create<IEnumerable<FontDownloadProcessingItem>>()
            .SelectAsyncUnordered(parallelism: 1, items =>
                UpdateFontCacheRecords(items, crudDbActor));
    }

    public Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, Akka.NotUsed>
        CreateFontDownloadNotificationsFlow()
    {
        var fontDownloadPubSubActor = _actorDependencyResolver
            .GetRequiredServiceActor(ActorRegistry.FontDownloadPubSubHandler);

        return Flow
            .Create<IEnumerable<FontDownloadProcessingItem>>()
            .SelectAsyncUnordered(parallelism: 1, items =>
                SendFontDownloadNotifications(items, fontDownloadPubSubActor));
    }

    /// <summary>
    /// Sends cache rows only for successful downloads but returns the whole batch, failures
    /// included, so later stages still see every item. The returned task is already complete
    /// because Tell does not wait for the database actor.
    /// </summary>
    private Task<IEnumerable<FontDownloadProcessingItem>>
        UpdateFontCacheRecords(
            IEnumerable<FontDownloadProcessingItem> items,
            IActorRef crudDbActor)
    {
        var successfulDownloads = items
            .Where(item =>
                item is {
                         // All three conditions must hold: no error code, a non-empty file path
                         // and Completed status.
                         ErrorCode: Database.Contracts.Enums.FontDownloadRequestErrorCode.None,
                         FilePath: not null and not "",
                         Status: RequestStatus.Completed
                     })
            .ToList();

        // No cache message is sent for a batch without a successful download.
        if (successfulDownloads.Count == 0)
        {
            _logger?.LogDebug("[DownloadStream] No successful downloads to update in font cache");
            return Task.FromResult(items);
        }

        // Update font cache records
        var fontCacheRecords = successfulDownloads.Select(item =>
            new FontCacheRecord(item.Request.FontMd5, item.FilePath!)).ToList();

        var updateMessage = new
            Database.Contracts.ActorMessages.BulkUpdateEntityMessage<FontCacheRecord>
            {
                DbId = Database.Contracts.Enums.DbId.UnifiedDb,
                Entities = fontCacheRecords
            };

        // Tell does not wait for a reply, so a failed cache write is not seen by this stream.
        crudDbActor.Tell(updateMessage);

        _logger?.LogInformation(
            "[DownloadStream] Queued font cache update for {Count} downloaded fonts",
            successfulDownloads.Count);

        return Task.FromResult(items);
    }

    private static Task<IEnumerable<FontDownloadProcessingItem>>
        SendFontDownloadNotifications(
            IEnumerable<FontDownloadProcessingItem> items,
            IActorRef pubSubActor)
    {
        // An empty batch produces no pub/sub notification.
        if (!items.Any())
            return Task.FromResult(items);

        var fontDownloadResponses = items
            .Select(CreateFontDownloadResponse);

        // Send notification to pub/sub
        var notification = new Contracts.ActorMessages.FontsDownloadStatusChanged(fontDownloadResponses);
        pubSubActor.Tell(notification);
        return Task.FromResult(items);
    }

    /// <summary>
    /// IsSuccess checks only the error code and path, not Status, unlike the font cache filter. A
    /// null path is reported as an empty string.
    /// </summary>
    private static FontDownloadResponse CreateFontDownloadResponse(FontDownloadProcessingItem item)
    {
        return new FontDownloadResponse
        {
            FontMd5 = item.Request.FontMd5,
            FontPath = item.FilePath ?? string.Empty,
            ErrorMessage = item.ErrorMessage,
            ErrorCode = item.ErrorCode,
            IsSuccess = item is
                {
                    ErrorCode: Database.Contracts.Enums.FontDownloadRequestErrorCode.None,
                    FilePath: not null and not ""
                },
            BatchId = item.BatchId
        };
    }

    public Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, Akka.NotUsed>
        CreateAnalyticsFlow()
    {
        var auditEventWorker = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AuditEventWorker);

        return Flow.Create<IEnumerable<FontDownloadProcessingItem>>()
            .Select(items =>
            {
                // Every registered helper builds events from the same batch, and the results go
                // into one list. One SendAuditEvent is sent per batch, even when the list is
                // empty.
                var events = _fontDownloadAuditEventHelpers
                    .SelectMany(helper => helper.BuildEvents(items))
                    .ToList();

                auditEventWorker.Tell(new AuditActorMessages.SendAuditEvent(events));

                return items;
            });
    }

    public Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, Akka.NotUsed>
        CreateLoggingFlow()
    {
        return Flow.Create<IEnumerable<FontDownloadProcessingItem>>().Select(items =>
        {
            LogProcessingResults(items);
            return items;
        });
    }

    private void LogProcessingResults(IEnumerable<FontDownloadProcessingItem> items)
    {
        // Taken once before the loop, so every record in the batch is formatted against the same
        // start time.
        var startTime = DateTime.UtcNow;
        // Only Completed items are logged; items in any other status are skipped.
        foreach (var result in items.Where(i => i.Status == RequestStatus.Completed))
        {
            // A record logs at Information level when it has no error code and a non-empty path,
            // and at Error level otherwise.
            var successLogLevel =
                result is { ErrorCode: Database.Contracts.Enums.FontDownloadRequestErrorCode.None, FilePath: not null and not "" }
                    ? LogLevel.Information
                    : LogLevel.Error;

            // The scope is opened and disposed for each record. When _logger is null, the scope is
            // null and using disposes nothing.
            using var scope = _logger?.BeginSkipLogRateLimitScope();
            _logger?.Log(successLogLevel,
                "[DownloadStream] Font Record {RecordDetails}", result.ToLogString(startTime));
        }
    }
}
