using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.ComponentModel;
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
    /// Hash Comparison report between source and target files
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFontDifferenceQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Configure the HTTP request before its send to the server.
        /// </summary>
        /// <param name="configure">The configuration action.</param>
        IGetFontDifferenceQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        
        /// <summary>
        /// Overwrite the request URI.
        /// </summary>
        /// <param name="requestUri">The request URI.</param>
        IGetFontDifferenceQuery WithRequestUri(global::System.Uri requestUri);
        
        /// <summary>
        /// Overwrite the HTTP client.
        /// </summary>
        /// <param name="httpClient">The HTTP client.</param>
        IGetFontDifferenceQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        
        /// <summary>
        /// Executes the operation.
        /// </summary>
        /// <param name="input">@see GraphQLQueries/#GetFontDifference</param>
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<IGetFontDifferenceResult>> ExecuteAsync(
            global::Quanero.Strawberry.GraphClient.FontDifferenceInput input,
            global::System.Threading.CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Watch the operation results.
        /// The operation results will be automatically updated on store changes
        /// and depending on the <paramref name="strategy"/> the operation is also
        /// automatically refetched from the server.
        /// </summary>
        /// <param name="input">@see GraphQLQueries/#GetFontDifference</param>
        /// <param name="strategy">
        /// The execution strategy.
        /// </param>
        /// <remarks>
        /// If <paramref name="strategy"/> is not defined <see cref="ExecutionStrategy.NetworkOnly"/>
        /// will be used.
        /// </remarks>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "VSTHRD200:Use Async suffix for async methods", Justification = "API convention")]
        global::System.IObservable<global::StrawberryShake.IOperationResult<IGetFontDifferenceResult>> Watch(
            global::Quanero.Strawberry.GraphClient.FontDifferenceInput input,
            global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFontDifferenceResult
    {
        /// <summary>
        /// FontDifference is a list, so one request can return several reports, each pairing a
        /// FromMd5 with a ToMd5.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontDifference_FontDifference> FontDifference { get; }
    }

    /// <summary>
    /// Hash Comparison report between source and target files
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFontDifference_FontDifference
    {
        /// <summary>
        /// Severity is a plain string rather than an enum, so compare it exactly as the server
        /// sends it and allow for values that are not yet handled.
        /// </summary>
        string Severity { get; }
        
        /// <summary>
        /// FromMd5 names the source file and ToMd5 the target; swapping them reverses the direction
        /// in which each change is read.
        /// </summary>
        string FromMd5 { get; }
        
        string ToMd5 { get; }
        
        /// <summary>
        /// Iterate Changes rather than assuming a fixed count; each entry always carries a
        /// ChangeType and a Category.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontDifference_FontDifference_Changes> Changes { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFontDifference_FontDifference_Changes
    {
        string ChangeType { get; }
        
        string Category { get; }
        
        /// <summary>
        /// Field is nullable while ChangeType and Category are not, so group or display a change by
        /// Category when no Field is given.
        /// </summary>
        string? Field { get; }
    }
}
