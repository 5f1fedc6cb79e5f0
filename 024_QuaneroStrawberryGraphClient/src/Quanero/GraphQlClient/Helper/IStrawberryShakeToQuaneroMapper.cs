/*
 * Turns the client's query payloads into the application's response types, with one
 * synced-variations mapping per query shape and a download-url mapping that also takes the
 * request.
 */
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.GraphQlClientActor;
using Quanero.Strawberry.GraphClient;

namespace Quanero.GraphQlClient.Helper;

public interface IStrawberryShakeToQuaneroMapper
{
    /// <summary>
    /// Annotated nullable on both ends; check the result for null.
    /// </summary>
    SyncedVariationsResponse? MapToGetSyncedVariationsResponse(
        IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor? variationResult
    );

    SyncedVariationsResponse? MapToGetThinClientSyncedVariationsResponse(
        IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor? variationResult
    );

    DownloadUrlResponse MapToGetFontDownloadUrlResponse(
        IGetDownloadUrl_GetSyncedVariations result,
        Sharable.Common.ActorMessage.RequestMessage.GraphQlClientActor.DownloadUrlRequest request
    );
}
