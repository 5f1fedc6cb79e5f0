/*
 * Implements the variation queries with full detail. Both methods call the same cursor-paged
 * synced-variations operation with fixed style, language and category paging, then map the result
 * to asset details. GetVariationMetaData looks up a known set of ids, returns them keyed by Id and
 * lets errors reach the caller. GetSyncedVariationsAsync pages through variations by cursor, tags
 * the call with the request's correlation id and returns failures inside the response.
 */
using Microsoft.Extensions.Logging;
using Quanero.GraphQlClient.Helper;
using Quanero.GraphQlClient.Interface;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.GraphQlClientActor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.GraphQlClientActor;
using Quanero.Sharable.Common.Constants;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Strawberry.GraphClient;
using StrawberryShake;


namespace Quanero.GraphQlClient;

public class GqlClient(IGraphStrawberryClient graphClient, IStrawberryShakeToQuaneroMapper helper, ILogger<GqlClient> logger) : BaseGqlClient(graphClient, helper, logger)
{
    /// <summary>
    /// Only the first style of each variation is requested, while languages and categories each
    /// take the first page of up to 1000 entries.
    /// </summary>
    private const int StylePageSize = 1;
    private const int StylePageNo = 1;
    private const int LanguagePageSize = 1000;
    private const int LanguagePageNo = 1;
    private const int CategoriesPageSize = 1000;
    private const int CategoriesPageNo = 1;

    public override async Task<IDictionary<string, AssetDetails>> GetVariationMetaData(IEnumerable<string> variationIds, CancellationToken token = default)
    {
        // All ids fit in one page that starts at cursor 0, so three ids give a page size of 3 with
        // After set to 0.
        var input = new SyncedVariationsWithCursorInput
        {
            VariationIds = [.. variationIds],
            PageInfo = GetPageInfoWithCursorInputObject(pageSize: variationIds.Count(), cursor: 0)
        };

        var styleFilterInput = new StyleFilterInput
        {
            MatchVariation = true,
            OnlyDefault = false,
            PageInfo = GetPageInfoObject(pageNo: StylePageNo, PageSize: StylePageSize)
        };

        var languagePageInfo = GetPageInfoObject(pageNo: LanguagePageNo, PageSize: LanguagePageSize);
        var categoriesPageInfo = GetPageInfoObject(pageNo: CategoriesPageNo, PageSize: CategoriesPageSize);

        var responseData = await graphClient.GetSyncedVariationsWithCursor.ExecuteAsync(input, styleFilterInput, languagePageInfo, true, categoriesPageInfo, token);
        responseData.EnsureNoErrors();
        var response = helper.MapToGetSyncedVariationsResponse(responseData?.Data?.GetSyncedVariationsWithCursor);
        // A null mapped response or a null asset list gives an empty dictionary. ToDictionary
        // throws if two asset details share an Id, and this method has no catch, so that exception
        // and any query error reach the caller.
        return response?.assetDetails?.ToDictionary(x => x.Id) ?? [];
    }

    public override async Task<SyncedVariationsResponse> GetSyncedVariationsAsync(GetSyncedVariationsRequest request, CancellationToken token = default)
    {
        logger.LogInformation($"Getting synced variations with PageNo: {request.PageNo} PageSize: {request.PageSize} IsActive: {request.IsActive} After: {request.Cursor}");
        // An empty id list combined with the request's IsActive filter, page size and cursor pages
        // through the variations instead of looking up specific ones.
        var input = new SyncedVariationsWithCursorInput
        {
            VariationIds = [],
            IsActive = request.IsActive,
            PageInfo = GetPageInfoWithCursorInputObject(request.PageSize, request.Cursor)
        };

        var styleFilterInput = new StyleFilterInput
        {
            MatchVariation = true,
            OnlyDefault = false,
            PageInfo = GetPageInfoObject(pageNo: StylePageNo, PageSize: StylePageSize)
        };

        var languagePageInfo = GetPageInfoObject(pageNo: LanguagePageNo, PageSize: LanguagePageSize);
        var categoriesPageInfo = GetPageInfoObject(pageNo: CategoriesPageNo, PageSize: CategoriesPageSize);

        try
        {
            // The correlation id is set only for the duration of the remote call and cleared
            // straight after, so the error check and mapping run without it. The finally block
            // clears it again when the call throws.
            AsyncLocals.CorrelationId.Value = request.CorrelationId;
            var responseData = await graphClient.GetSyncedVariationsWithCursor.ExecuteAsync(input, styleFilterInput, languagePageInfo, true, categoriesPageInfo, token);
            AsyncLocals.CorrelationId.Value = String.Empty;
            responseData.EnsureNoErrors();
            return helper.MapToGetSyncedVariationsResponse(responseData?.Data?.GetSyncedVariationsWithCursor);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, $"[GqlClient:GetSyncedVariationsAsync] Getting exception while getting SyncedVariations");
            return new(ex);
        }
        finally
        {
            AsyncLocals.CorrelationId.Value = String.Empty;
        }
    }

    /// <summary>
    /// Builds the page-number paging input. The base class has its own copy, but it is private and
    /// not visible here.
    /// </summary>
    private PageInfoInput GetPageInfoObject(int pageNo, int PageSize)
    {
        return new()
        {
            PageNum = pageNo,
            PageSize = PageSize
        };
    }

    /// <summary>
    /// Builds the cursor paging input. After carries the caller's cursor, and GetVariationMetaData
    /// passes 0.
    /// </summary>
    private PageInfoWithCursorInput GetPageInfoWithCursorInputObject(int pageSize, int cursor)
    {
        return new()
        {
            PageSize = pageSize,
            After = cursor
        };
    }
}
