/*
 * Declares the chainable contract for sending the save-document-metadata mutation: With,
 * WithRequestUri and WithHttpClient each return this interface type so calls can be chained, then
 * ExecuteAsync sends one SaveDocumentMetadataInput or Watch exposes results as an observable.
 */
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Save Document Metadata Mutation
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface ISaveDocumentMetadataMutation : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Takes a callback that receives the OperationRequest, so callers can adjust the request
        /// before it goes out.
        /// </summary>
        ISaveDocumentMetadataMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure);

        ISaveDocumentMetadataMutation WithRequestUri(global::System.Uri requestUri);

        ISaveDocumentMetadataMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        /// <summary>
        /// The token defaults to CancellationToken.None, so a call that omits it cannot be
        /// cancelled through this parameter.
        /// </summary>
        Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.SaveDocumentMetadataInput input, global::System.Threading.CancellationToken cancellationToken = default);
        
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult>> Watch(global::Quanero.Strawberry.GraphClient.SaveDocumentMetadataInput input, global::StrawberryShake.ExecutionStrategy? strategy = default);
    }
}
