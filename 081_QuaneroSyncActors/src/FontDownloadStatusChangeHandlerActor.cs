/*
 * Keeps installed-font activation requests in step with font download results. The actor
 * subscribes to the download actor's status events when it starts and unsubscribes when it stops.
 * For each event it keeps one download response per font md5 and asks the database actor for
 * requests still in the Downloading stage for those md5s. It then rewrites every returned request
 * as Pending, moving failed downloads to DownloadFailed with the error merged into the activation
 * context. All rewritten requests go back to the database actor in one bulk update.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.FontDownload.Contracts.ActorMessages;
using Quanero.FontDownload.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.Sync.Actors;

public class FontDownloadStatusChangeHandlerActor : ReceiveActor
{
    private readonly IActorRef _fontDownloadActorRef;
    /// <summary>
    /// Resolved from the InstalledFontDatabaseActor registry entry; the same ref answers the stage
    /// query and receives the bulk update.
    /// </summary>
    private readonly IActorRef _crudDbActorRef;
    private readonly ILoggingAdapter _logger = Context.GetLogger();

    public FontDownloadStatusChangeHandlerActor(IActorDependencyResolver actorDependencyResolver)
    {
        _fontDownloadActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.FontDownloadActor);
        _crudDbActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.InstalledFontDatabaseActor);

        // Because the handler is registered with ReceiveAsync, the actor takes no further message
        // until the Ask in the handler has finished, so status batches are handled one at a time.
        ReceiveAsync<FontsDownloadStatusChanged>(HandleFontsDownloadStatusChangedAsync);
    }

    protected override void PreStart()
    {
        // Passing Self registers this actor as the event target, so FontsDownloadStatusChanged
        // messages begin arriving only after startup.
        _fontDownloadActorRef.Tell(new SubscribeToFontsDownloadStatusChangedEvent(Self));
        base.PreStart();
    }

    protected override void PostStop()
    {
        // The same Self ref is unsubscribed so the download actor stops sending events to a
        // stopped actor.
        _fontDownloadActorRef.Tell(new UnsubscribeFromFontsDownloadStatusChangedEvent(Self));
    }

    private async Task HandleFontsDownloadStatusChangedAsync(FontsDownloadStatusChanged message)
    {
        var responses = message.FontDownloadResponses.ToList();
        // Batch ids are collected only for the log line and play no part in matching requests.
        var uniqueBatchIds = string.Join(", ", responses.Select(r => r.BatchId).Distinct());
        _logger.Info(
            "FontsDownloadStatusChanged:: {Count} responses. UniqueBatchIds: [{UniqueBatchIds}]",
            responses.Count,
            uniqueBatchIds);

        // When a font md5 appears multiple times, keep the most recent response (Last).
        var responsesByMd5 = responses
            .GroupBy(r => r.FontMd5, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.Last(), StringComparer.OrdinalIgnoreCase);

        // Only requests in the Downloading stage are fetched, so requests already advanced or
        // failed are left alone.
        var getRequestsMessage = new GetFontActivationRequestsByMdFivesAndStageMessage(
            responsesByMd5.Keys,
            FontActivationRequestStage.Downloading);

        var getRequestsResponse = await _crudDbActorRef
            .Ask<GetFontActivationRequestsByMdFivesAndStageResponse>(getRequestsMessage);

        // On a query error the batch is logged and dropped; no request is updated for this event.
        if (getRequestsResponse.Exception is not null)
        {
            _logger.Error(
                getRequestsResponse.Exception,
                "Error getting font activation requests by md5s and stage");
            return;
        }

        var updatedRequests = new List<Database.Contracts.Models.Unified.FontActivationRequest>();

        foreach (var (md5, requests) in getRequestsResponse.Requests)
        {
            // The dictionary compares md5s ignoring case, so "ab12" from the database finds a
            // response stored as "AB12"; on a miss downloadResponse stays null and the request is
            // still rewritten as Pending with its stage kept.
            responsesByMd5.TryGetValue(md5, out var downloadResponse);

            foreach (var request in requests)
            {
                // Every request sharing an md5 gets the same response; two requests for one md5
                // yield two updated entries.
                updatedRequests.Add(CreateUpdatedRequest(request, downloadResponse));
            }
        }

        // Nothing is sent when the query returned no requests.
        if (updatedRequests.Count == 0)
        {
            return;
        }

        _logger.Info(
            "FontActivation Requests Update After Download Count {Count}",
            updatedRequests.Count);

        var updateMessage = new BulkUpdateEntityMessage<Database.Contracts.Models.Unified.FontActivationRequest>
        {
            DbId = DbId.UnifiedDb,
            Entities = updatedRequests
        };

        // The update is sent with Tell, so no reply is awaited and a failed write is not seen
        // here.
        _crudDbActorRef.Tell(updateMessage);
    }

    private static Database.Contracts.Models.Unified.FontActivationRequest CreateUpdatedRequest(
        Database.Contracts.Models.Unified.FontActivationRequest request,
        FontDownloadResponse? downloadResponse)
    {
        // Merge the download error into the activation context only when the download failed.
        Dictionary<string, string>? mergedContext = request.ActivationContext;
        // A successful download, or no response for the md5, leaves the activation context as it
        // was.
        if (downloadResponse is not null && !downloadResponse.IsSuccess)
        {
            var errorCodeContext = Database.Contracts.Helpers.ActivationContextHelper
                .CreateWithDownloadError(
                    errorCode: downloadResponse.ErrorCode.ToString(),
                    errorMessage: downloadResponse.ErrorMessage);

            mergedContext = request.ActivationContext
                .Merge(errorCodeContext, StringComparison.OrdinalIgnoreCase);
        }

        // Builds a new request copying every field except status, which is always Pending, and the
        // stage and activation context chosen above.
        return new Database.Contracts.Models.Unified.FontActivationRequest(
            id: request.Id,
            activationId: request.ActivationId,
            fontMd5: request.FontMd5,
            source: request.Source,
            action: request.Action,
            scope: request.Scope,
            status: RequestStatus.Pending,
            priority: request.Priority,
            requestId: request.RequestId,
            errCode: request.ErrCode,
            // A failed download moves the request to DownloadFailed, the stage the registration
            // flow's download validation fails a record on, so it is not downloaded again.
            stage: downloadResponse is not null && !downloadResponse.IsSuccess
                ? FontActivationRequestStage.DownloadFailed
                : request.Stage,
            createdAt: request.CreatedAt,
            errMessage: request.ErrMessage,
            userId: request.UserId,
            activationType: request.ActivationType,
            requestSource: request.RequestSource,
            psName: request.PsName,
            styleId: request.StyleId,
            activationContext: mergedContext,
            activationContextUpdateMode: request.ActivationContextUpdateMode,
            startedAt: request.StartedAt,
            completedAt: request.CompletedAt);
    }
}
