/*
 * Fans a similar-fonts request out to a fetcher router, one message per MD5, and gathers the
 * replies before answering over ZeroMQ. Each incoming request gets a fresh GUID key in a pending
 * map. The entry records the original wrapper, the original sender, the expected reply count and
 * the results so far. Fetcher replies return to this actor as FetchSimilarFontsResponse and are
 * matched by that key. The last reply triggers the success response and the true acknowledgement
 * to the original sender.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

public class SimilarFontsHandler : BaseZeroMqHandler
{
    private readonly IActorRef _fetcherRouter;
    /// <summary>
    /// Only this actor's handlers touch the map, and Akka runs them one message at a time, so no
    /// locking is used.
    /// </summary>
    private readonly Dictionary<string, PendingRequest> _pendingRequests = [];
    private sealed record PendingRequest(
        ZeroMqMessageWrapper<SimilarFontsRequestData> OriginalRequest,
        IActorRef OriginalSender,
        int ExpectedCount,
        List<SimilarFontsResultItem> Results);

    /// <summary>
    /// Passed to every fetch request; this actor does not enforce it itself.
    /// </summary>
    private static readonly TimeSpan _requestTimeout = TimeSpan.FromSeconds(30);

    public SimilarFontsHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        IActorRef fetcherRouter)
        : base(jsonParser, zeroMqClient)
    {
        _fetcherRouter = fetcherRouter;
        
        ReceiveAsync<ZeroMqMessageWrapper<SimilarFontsRequestData>>(HandleGetSimilarFontsAsync);
        Receive<FetchSimilarFontsResponse>(HandleFetchResponse);
    }

    private async Task HandleGetSimilarFontsAsync(ZeroMqMessageWrapper<SimilarFontsRequestData> message)
    {
        Logger.Info(
            "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Similar fonts",
            DateTime.UtcNow,
            message.Context.CorrelationId ?? "N/A");
            
        // Kept in a local and in the pending entry because a successful request is acknowledged
        // later, in HandleFetchResponse, where Sender is a fetcher.
        var originalSender = Sender;
        
        try
        {
            var data = GetValidatedData<SimilarFontsRequestData>(message);
            Logger.Debug("Processing GetSimilarFonts request with {Count} MD5s", data.Md5s.Count);

            // A new GUID keys the pending entry, not the incoming CorrelationId. Each fetch
            // carries it so its reply can find the entry.
            var correlationId = Guid.NewGuid().ToString();
            _pendingRequests[correlationId] = new PendingRequest(message, originalSender, data.Md5s.Count, []);

            // Duplicate MD5s are each sent and counted, so ExpectedCount is the list length, not
            // the number of distinct values.
            foreach (var md5 in data.Md5s)
            {
                var request = new FetchSimilarFontsRequest(
                    md5, 
                    message.Context.SenderId, 
                    _requestTimeout, 
                    correlationId);
                    
                // Passing Self as sender routes the fetcher's reply back to this actor.
                _fetcherRouter.Tell(request, Self);
            }

            // Completes at once; the handler returns without waiting for any fetch reply.
            await Task.CompletedTask;

            Logger.Info(
                "Workflow {WorkflowName} completed at {Timestamp}, CorrelationId: {CorrelationId}",
                "Similar fonts",
                DateTime.UtcNow,
                message.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(
                ex,
                "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetSimilarFonts request - {Reason}, CorrelationId: {CorrelationId}",
                "Similar fonts",
                DateTime.UtcNow,
                ex.Message,
                message.Context.CorrelationId ?? "N/A");

            var errorResponse = new SimilarFontsZeroMqResponse
            {
                Success = false,
                Message = ex.Message,
                Data = new SimilarFontsData()
            };

            SendResponseToSender(
                message,
                ZeroMqResponseEvent.SimilarFontsResponse,
                errorResponse);
                
            // On failure the acknowledgement is sent here.
            originalSender.Tell(true);
        }
    }

    private void HandleFetchResponse(FetchSimilarFontsResponse response)
    {
        // A reply whose key is gone, such as one arriving after its request completed, is logged
        // and dropped.
        if (!_pendingRequests.TryGetValue(response.CorrelationId, out var pending))
        {
            Logger.Warning("Received response for unknown correlation ID: {CorrelationId}", response.CorrelationId);
            return;
        }

        pending.Results.Add(response.Result);

        // Example: three MD5s give ExpectedCount 3. The third reply removes the entry and sends
        // all three results in arrival order, not request order.
        if (pending.Results.Count == pending.ExpectedCount)
        {
            _pendingRequests.Remove(response.CorrelationId);

            var successResponse = new SimilarFontsZeroMqResponse
            {
                Success = true,
                Message = "Success",
                Data = new SimilarFontsData
                {
                    Results = pending.Results.ToList()
                }
            };

            SendResponseToSender(
                pending.OriginalRequest,
                ZeroMqResponseEvent.SimilarFontsResponse,
                successResponse);
                
            pending.OriginalSender.Tell(true);
        }
    }
}
