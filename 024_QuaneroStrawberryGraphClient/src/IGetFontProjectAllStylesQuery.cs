using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;
using System;
using System.Buffers;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;
using System.Text.Json.Serialization;
using System.Collections.Immutable;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake.Internal;

#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Queries all available styles associated with a given font project ID.
    /// This query retrieves the full list of styles without pagination, making it
    /// ideal for scenarios where the client needs to load all styles at once
    /// to drive subsequent actions such as adding new styles or replacing all styles.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFontProjectAllStylesQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Configure the HTTP request before its send to the server.
        /// </summary>
        /// <param name="configure">The configuration action.</param>
        IGetFontProjectAllStylesQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        
        /// <summary>
        /// Overwrite the request URI.
        /// </summary>
        /// <param name="requestUri">The request URI.</param>
        IGetFontProjectAllStylesQuery WithRequestUri(global::System.Uri requestUri);
        
        /// <summary>
        /// Overwrite the HTTP client.
        /// </summary>
        /// <param name="httpClient">The HTTP client.</param>
        IGetFontProjectAllStylesQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        
        /// <summary>
        /// Executes the operation.
        /// </summary>
        /// <param name="input">@see GraphQLQueries/#GetFontProjectAllStyles</param>
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<IGetFontProjectAllStylesResult>> ExecuteAsync(
            global::Quanero.Strawberry.GraphClient.GetAssetInput input,
            global::System.Threading.CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Watch the operation results.
        /// The operation results will be automatically updated on store changes
        /// and depending on the <paramref name="strategy"/> the operation is also
        /// automatically refetched from the server.
        /// </summary>
        /// <param name="input">@see GraphQLQueries/#GetFontProjectAllStyles</param>
        /// <param name="strategy">
        /// The execution strategy.
        /// </param>
        /// <remarks>
        /// If <paramref name="strategy"/> is not defined <see cref="ExecutionStrategy.NetworkOnly"/>
        /// will be used.
        /// </remarks>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "VSTHRD200:Use Async suffix for async methods", Justification = "API convention")]
        global::System.IObservable<global::StrawberryShake.IOperationResult<IGetFontProjectAllStylesResult>> Watch(
            global::Quanero.Strawberry.GraphClient.GetAssetInput input,
            global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default);
    }
}
