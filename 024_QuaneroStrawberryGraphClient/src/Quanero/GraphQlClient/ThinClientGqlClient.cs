/*
 * Implements the variation queries against the thin-client synced-variations operation, which
 * takes only the cursor-paged input, and maps the results with the thin-client mapper.
 * GetVariationMetaData looks up the given ids in one page and lets errors reach the caller.
 * GetSyncedVariationsAsync pages by cursor under the request's correlation id and folds any
 * failure into the response.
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
public class ThinClientGqlClient(IGraphStrawberryClient graphClient, IStrawberryShakeToQuaneroMapper helper, ILogger<GqlClient> logger) : BaseGqlClient(graphClient, helper, logger)
{
    public override async Task<IDictionary<string, AssetDetails>> GetVariationMetaData(IEnumerable<string> variationIds, CancellationToken token = default)
    {
        // Puts every id in a single page starting at cursor 0, so the count of ids sets the page
        // size.
        var input = new SyncedVariationsWithCursorInput
        {
            VariationIds = [.. variationIds],
            PageInfo = GetPageInfoWithCursorInputObject(pageSize: variationIds.Count(), cursor: 0)
        };

        var responseData = await graphClient.GetSyncedVariationsForThinClientWithCursor.ExecuteAsync(input, token);
        responseData.EnsureNoErrors();
        var response = helper.MapToGetThinClientSyncedVariationsResponse(responseData?.Data?.GetSyncedVariationsWithCursor);
        // Null mapped data yields an empty dictionary. Duplicate Ids make ToDictionary throw, and
        // that exception, like any error from the query, reaches the caller.
        return response?.assetDetails?.ToDictionary(x => x.Id) ?? [];
    }

    public override async Task<SyncedVariationsResponse> GetSyncedVariationsAsync(GetSyncedVariationsRequest request, CancellationToken token = default)
    {
        logger.LogInformation($"Getting synced variations with PageNo: {request.PageNo} PageSize: {request.PageSize} IsActive: {request.IsActive} After: {request.Cursor}");
        var input = new SyncedVariationsWithCursorInput
        {
            VariationIds = [],
            IsActive = request.IsActive,
            PageInfo = GetPageInfoWithCursorInputObject(request.PageSize, request.Cursor)
        };

        try
        {
            // The correlation id is set only around the remote call. It is also cleared in
            // finally, so a call that throws does not leave it set.
            AsyncLocals.CorrelationId.Value = request.CorrelationId;
            var responseData = await graphClient.GetSyncedVariationsForThinClientWithCursor.ExecuteAsync(input, token);
            AsyncLocals.CorrelationId.Value = String.Empty;
            responseData.EnsureNoErrors();
            return helper.MapToGetThinClientSyncedVariationsResponse(responseData?.Data?.GetSyncedVariationsWithCursor);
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
    /// Uses the same cursor paging shape as GqlClient, with After carrying the caller's cursor.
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
