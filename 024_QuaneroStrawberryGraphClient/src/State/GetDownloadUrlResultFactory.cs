#nullable enable

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// Builds the getDownloadUrl result from the response data. Links and errors keep the
    /// server's order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetDownloadUrlResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.GetDownloadUrlResult>
    {
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult);

        public global::Quanero.Strawberry.GraphClient.GetDownloadUrlResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            if (dataInfo is GetDownloadUrlResultInfo info)
            {
                return new global::Quanero.Strawberry.GraphClient.GetDownloadUrlResult(MapIGetDownloadUrl_GetDownloadUrl(info.GetDownloadUrl), MapIGetDownloadUrl_GetSyncedVariations(info.GetSyncedVariations));
            }

            throw new global::System.ArgumentException("GetDownloadUrlResultInfo expected.");
        }

        private global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl? MapIGetDownloadUrl_GetDownloadUrl(DownloadUrlResponseData? data)
        {
            if (data is null)
            {
                return null;
            }

            return new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetDownloadUrl_DownloadUrlResponse(
                data.Success ?? throw new global::System.ArgumentNullException(),
                data.Errors?.Select(e => (global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl_Errors)new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetDownloadUrl_Errors_ErrorDetail(e.__typename, e.Code, e.Message)).ToList()
                    ?? new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl_Errors>(),
                data.DownloadUrls?.Select(u => (global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl_DownloadUrls)new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetDownloadUrl_DownloadUrls_DownloadUrl(u.__typename, u.Md5 ?? throw new global::System.ArgumentNullException(), u.Url ?? throw new global::System.ArgumentNullException())).ToList()
                    ?? new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl_DownloadUrls>(),
                data.__typename);
        }

        /// <summary>
        /// The older form's answer (getSyncedVariations): md5 and signed link of each variation.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations? MapIGetDownloadUrl_GetSyncedVariations(VariationConnectionData? data)
        {
            if (data is null)
            {
                return null;
            }

            return new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetSyncedVariations_VariationConnection(
                (data.Nodes ?? []).Select(n => (global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations_Nodes)(n switch
                {
                    InventoryDesktopVariationData v => new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetSyncedVariations_Nodes_Variation(v.__typename, v.Md5!, v.SignedUrl!),
                    InventoryWebVariationData v => new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetSyncedVariations_Nodes_Variation(v.__typename, v.Md5!, v.SignedUrl!),
                    ImportedDesktopVariationData v => new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetSyncedVariations_Nodes_Variation(v.__typename, v.Md5!, v.SignedUrl!),
                    ImportedWebVariationData v => new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetSyncedVariations_Nodes_Variation(v.__typename, v.Md5!, v.SignedUrl!),
                    _ => throw new global::System.NotSupportedException(),
                })).ToList());
        }

        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
            => Create(dataInfo, snapshot);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetDownloadUrlResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetDownloadUrlResultInfo(DownloadUrlResponseData? getDownloadUrl, VariationConnectionData? getSyncedVariations = null)
        {
            GetDownloadUrl = getDownloadUrl;
            GetSyncedVariations = getSyncedVariations;
        }

        /// <summary>
        /// Root field of the older form of the operation.
        /// </summary>
        public VariationConnectionData? GetSyncedVariations { get; }

        public DownloadUrlResponseData? GetDownloadUrl { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds { get; } =
            global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => 0UL;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version) => new GetDownloadUrlResultInfo(GetDownloadUrl, GetSyncedVariations);
    }
}
