#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Signed download links for a set of MD5s (getDownloadUrl), beside the older
    /// getSyncedVariations-based form (IGetDownloadUrlQuery.cs), which the older client uses.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDownloadUrlQuery : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Each configuration call returns IGetDownloadUrlQuery, so With, WithRequestUri and
        /// WithHttpClient can be chained before ExecuteAsync or Watch.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        /// <summary>
        /// The outcome comes wrapped in IOperationResult, so callers read both the data and any
        /// errors from the result object.
        /// </summary>
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.GetDownloadUrlInput input, global::System.Threading.CancellationToken cancellationToken = default);
        /// <summary>
        /// A null strategy supplies no ExecutionStrategy of its own here. Results arrive through
        /// the returned observable rather than through a single awaited task.
        /// </summary>
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult>> Watch(global::Quanero.Strawberry.GraphClient.GetDownloadUrlInput input, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDownloadUrlResult
    {
        /// <summary>
        /// This is nullable because a result built from the older getSyncedVariations form can
        /// leave it null, so check it before use.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetDownloadUrl? GetDownloadUrl { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDownloadUrl_GetDownloadUrl_DownloadUrlResponse : IGetDownloadUrl_GetDownloadUrl
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDownloadUrl_GetDownloadUrl_DownloadUrls_DownloadUrl : IGetDownloadUrl_GetDownloadUrl_DownloadUrls
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetDownloadUrl_GetDownloadUrl_Errors_ErrorDetail : IGetDownloadUrl_GetDownloadUrl_Errors
    {
    }
}
