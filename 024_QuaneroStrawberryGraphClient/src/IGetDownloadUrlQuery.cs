/*
 * Declares the download-url query: a SyncedVariationsInput goes in and an IGetDownloadUrlResult
 * comes out, either once through ExecuteAsync or as a stream through Watch.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    public partial interface IGetDownloadUrlQuery
        : IOperationRequestFactory
    {
        /// <summary>
        /// Sends one request; the returned result may carry errors instead of data.
        /// </summary>
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult>>
            ExecuteAsync(
                global::Quanero.Strawberry.GraphClient.SyncedVariationsInput input,
                global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// A null strategy leaves the choice between cache and network to the client's default.
        /// </summary>
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult>>
            Watch(
                global::Quanero.Strawberry.GraphClient.SyncedVariationsInput input,
                global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null);
    }
}
