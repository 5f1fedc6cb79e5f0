/*
 * Higher-level client contract working in request and response messages: synced variations, a
 * download URL and variation metadata, each cancellable.
 */
#nullable enable
using Quanero.Sharable.Common.ActorMessage.RequestMessage.GraphQlClientActor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.GraphQlClientActor;
using Quanero.Sharable.Common.DataModal.Database;

namespace Quanero.GraphQlClient.Interface;

public interface IGqlClient
{
    Task<SyncedVariationsResponse> GetSyncedVariationsAsync(
        GetSyncedVariationsRequest request,
        CancellationToken token = default
    );

    Task<DownloadUrlResponse> GetDownloadUrlAsync(DownloadUrlRequest request, CancellationToken token = default);

    /// <summary>
    /// The dictionary itself may be null, so check it before looking up keys.
    /// </summary>
    Task<IDictionary<string, AssetDetails>?> GetVariationMetaData(
        IEnumerable<string> variationIds,
        CancellationToken token = default
    );
}
