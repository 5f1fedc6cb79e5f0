#nullable enable

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// The newer form of GetDownloadUrl (getDownloadUrl): its answer beside the older form's getSyncedVariations,
    /// which State/GraphQlClient.Generated.cs maps. Links and errors keep the server's order.
    /// </summary>
    public partial class GetDownloadUrlResultFactory
    {
        private global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl? MapIGetDownloadUrl_GetDownloadUrl(DownloadUrlResponseData? data)
        {
            // An absent getDownloadUrl maps to null rather than throwing.
            if (data is null)
            {
                return null;
            }

            // Success is required, so a missing value throws. Null Errors or DownloadUrls become
            // empty lists, so callers never get a null list. One link without Md5 or Url throws
            // and fails the whole mapping.
            return new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetDownloadUrl_DownloadUrlResponse(
                data.Success ?? throw new global::System.ArgumentNullException(),
                data.Errors?.Select(e => (global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl_Errors)new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetDownloadUrl_Errors_ErrorDetail(e.__typename, e.Code, e.Message)).ToList()
                    ?? new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl_Errors>(),
                data.DownloadUrls?.Select(u => (global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl_DownloadUrls)new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetDownloadUrl_DownloadUrls_DownloadUrl(u.__typename, u.Md5 ?? throw new global::System.ArgumentNullException(), u.Url ?? throw new global::System.ArgumentNullException())).ToList()
                    ?? new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl_DownloadUrls>(),
                data.__typename);
        }
    }

    public partial class GetDownloadUrlResultInfo
    {
        /// <summary>
        /// Chains to the one-argument constructor, which sets getSyncedVariations. Only
        /// getDownloadUrl is assigned here.
        /// </summary>
        public GetDownloadUrlResultInfo(VariationConnectionData? getSyncedVariations, DownloadUrlResponseData? getDownloadUrl)
            : this(getSyncedVariations)
        {
            GetDownloadUrl = getDownloadUrl;
        }

        /// <summary>
        /// Root field of the newer form of the operation.
        /// </summary>
        public DownloadUrlResponseData? GetDownloadUrl { get; }
    }
}
