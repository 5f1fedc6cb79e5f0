using System.CodeDom.Compiler;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Request Font Access Mutation
    /// </summary>
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IRequestFontAccessMutation : global::StrawberryShake.IOperationRequestFactory
    {
        IRequestFontAccessMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IRequestFontAccessMutation WithRequestUri(global::System.Uri requestUri);

        IRequestFontAccessMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.RequestFontAccessInput input, global::System.Threading.CancellationToken cancellationToken = default);
        
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult>> Watch(global::Quanero.Strawberry.GraphClient.RequestFontAccessInput input, global::StrawberryShake.ExecutionStrategy? strategy = default);
    }
}
