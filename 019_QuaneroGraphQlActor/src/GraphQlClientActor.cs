/*
 * Answers three kinds of request by calling a GraphQL client and replying to the sender with the
 * result. Variation metadata and synced-variation lookups go through a shared retry helper, which
 * reruns the call while the result reports an error and pauses between attempts. Download URL
 * lookups are made once. Each network call gets its own token that cancels after two minutes.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Akka.Routing;
using Quanero.GraphQlClient.Interface;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.GraphQlClientActor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.GraphQlClientActor;
using Quanero.Sharable.Common.DataModal.Database;

namespace Quanero.GraphQl.Actor;

public class GraphQlClientActor : ReceiveActor
{
    private readonly ILoggingAdapter logger = Logging.GetLogger(Context);
    private readonly IGqlClient gqlClient;
    private const int RetryCountForSyncedVariations = 3;
    private const int RetryCountForVariationMetaData = 2;
    private const int DelayInMsForSyncedVariations = 1500;
    private const int DelayInMsForVariationMetaData = 1000;
    
    public GraphQlClientActor(IGqlClient gqlClient)
    {
        this.gqlClient = gqlClient;
        ReceiveAsync<GetSyncedVariationsRequest>(HandleGetSyncedVariationsRequestAsync);
        ReceiveAsync<DownloadUrlRequest>(HandleDownloadUrlRequestAsync);
        ReceiveAsync<GetVariationsMetaData>(HandleGetVariationsMetaData);
    }
    
    private async Task HandleGetVariationsMetaData(GetVariationsMetaData msg)
    {
        // Font ids pass through a hash set first, so a duplicate id is sent only once.
        Func<Task<VariationsMetaDataResponse>> action = () => FetchVariationsMetaData(msg.FontIds.ToHashSet());
        // The response has an Error only when FetchVariationsMetaData caught an exception, so only
        // failed calls are retried.
        Func<VariationsMetaDataResponse?, bool> shouldRetry = response => response.Error != null;
        var response = await CallWithRetry(action, shouldRetry, RetryCountForVariationMetaData, DelayInMsForVariationMetaData);
        Sender.Tell(response);
    }
    private async Task HandleGetSyncedVariationsRequestAsync(GetSyncedVariationsRequest request)
    {
        Func<Task<SyncedVariationsResponse>> action = async () =>
            await gqlClient.GetSyncedVariationsAsync(request, GetCancellationTokenForNetworkCall());
        // This call has no catch here, so a retry happens only when the client reports its failure
        // through the response's exception field.
        Func<SyncedVariationsResponse?, bool> shouldRetry = response => response.exception != null;
        var response = await CallWithRetry(action, shouldRetry, RetryCountForSyncedVariations, DelayInMsForSyncedVariations);
            
        Sender.Tell(response);
    }

    private async Task HandleDownloadUrlRequestAsync(DownloadUrlRequest request)
    {
        var response = await gqlClient.GetDownloadUrlAsync(request, GetCancellationTokenForNetworkCall());
        Sender.Tell(response);
    }
    
    private async Task<VariationsMetaDataResponse> FetchVariationsMetaData(ISet<string> fontIds)
    {
        try
        {
            // Exceptions are caught and turned into an error response, so the retry check sees
            // them instead of the handler failing.
            var response = await gqlClient.GetVariationMetaData(fontIds.ToList(), GetCancellationTokenForNetworkCall());
            return new VariationsMetaDataResponse(response);
        }
        catch (Exception error)
        {
            logger.Error(error, $"Exception while getting variations meta data");
            return new VariationsMetaDataResponse(error);
        }
    }
    
    /// <summary>
    /// A new source is made per call, so the two-minute limit counts separately for each attempt.
    /// </summary>
    private CancellationToken GetCancellationTokenForNetworkCall()
    {
        var cancellationTokenSource = new CancellationTokenSource();
        cancellationTokenSource.CancelAfter(TimeSpan.FromMinutes(2));
        return cancellationTokenSource.Token;
    }
    
    /// <summary>
    /// Returns the last result even if it still failed. With retryCount 3: an attempt fails, 1500
    /// ms pass, again, then the third attempt is returned as is. A count of 0 or 1 still runs once.
    /// </summary>
    private async Task<T?> CallWithRetry<T>(Func<Task<T?>> action, Func<T?, bool> shouldRetry, int retryCount, int delayInMs)
    {
        var retry = 0;
        T? res;
        do
        {
            retry += 1;
            res = await action();
            if (!shouldRetry(res) || retry >= retryCount) break;
            await Task.Delay(delayInMs);
        } while (retry < retryCount);
        return res;
    }
    /// <summary>
    /// Built through the DI resolver so the constructor's client is injected.
    /// </summary>
    public static Props GetProps(ActorSystem actorSystem)
    {
        return DependencyResolver.For(actorSystem).Props<GraphQlClientActor>();
    }
}
