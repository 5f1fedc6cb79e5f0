/*
 * Base class for the GraphQL clients: it holds the generated Strawberry Shake client, the mapper
 * and the logger for subclasses, and it implements the download-URL lookup itself. Subclasses
 * supply the variation metadata and synced-variation queries. Download URLs are fetched in one
 * request and checked for GraphQL errors, then mapped to the response type. Any failure is logged
 * and turned into a response built from the exception.
 */
using Microsoft.Extensions.Logging;
using Quanero.GraphQlClient.Helper;
using Quanero.GraphQlClient.Interface;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.GraphQlClientActor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.GraphQlClientActor;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Strawberry.GraphClient;
using StrawberryShake;

namespace Quanero.GraphQlClient;

public abstract class BaseGqlClient(IGraphStrawberryClient graphClient, IStrawberryShakeToQuaneroMapper helper, ILogger<GqlClient> logger) : IGqlClient
{
    protected readonly IGraphStrawberryClient graphClient = graphClient;
    protected readonly ILogger<GqlClient> logger = logger;
    protected readonly IStrawberryShakeToQuaneroMapper helper = helper;

    public async Task<DownloadUrlResponse> GetDownloadUrlAsync(DownloadUrlRequest request, CancellationToken token = default)
    {
        logger.LogInformation("Getting Download Url font");
        // Requests every variation in a single page: page 1 with a page size equal to the number
        // of variations, so five variations give a page size of five. Only active variations are
        // asked for.
        var input = new SyncedVariationsInput
        {
            VariationIds = [.. request.Variations.Select(x => x.fontId)],
            PageInfo = GetPageInfoObject(pageNo: 1, PageSize: request.Variations.Count),
            IsActive = true
        };
        try
        {
            var responseData = await graphClient.GetDownloadUrl.ExecuteAsync(input, token);
            // Throws when the result carries GraphQL errors, so control goes to the catch block
            // instead of mapping partial data.
            responseData.EnsureNoErrors();
            return helper.MapToGetFontDownloadUrlResponse(responseData?.Data?.GetSyncedVariations, request);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "[GqlClient:GetDownloadUrlAsync] Error while getting download urls for fonts");
            return new(ex);
        }
    }

    public abstract Task<IDictionary<string, AssetDetails>> GetVariationMetaData(IEnumerable<string> variationIds, CancellationToken token = default);

    public abstract Task<SyncedVariationsResponse> GetSyncedVariationsAsync(GetSyncedVariationsRequest request, CancellationToken token = default);

    private PageInfoInput GetPageInfoObject(int pageNo, int PageSize)
    {
        return new()
        {
            PageNum = pageNo,
            PageSize = PageSize
        };
    }
}
