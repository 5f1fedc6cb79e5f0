using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;
using System;
using System.Buffers;
using System.Collections.Generic;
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
    /// The deactivate variation mutation.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IDeactivateVariationMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Configure the HTTP request before its send to the server.
        /// </summary>
        /// <param name="configure">The configuration action.</param>
        IDeactivateVariationMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        
        /// <summary>
        /// Overwrite the request URI.
        /// </summary>
        /// <param name="requestUri">The request URI.</param>
        IDeactivateVariationMutation WithRequestUri(global::System.Uri requestUri);
        
        /// <summary>
        /// Overwrite the HTTP client.
        /// </summary>
        /// <param name="httpClient">The HTTP client.</param>
        IDeactivateVariationMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        
        /// <summary>
        /// Executes the operation.
        /// </summary>
        /// <param name="input">
        /// The variable input parameters for processing inventory display data changes.
        /// </param>
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<IDeactivateVariationResult>> ExecuteAsync(
            global::Quanero.Strawberry.GraphClient.DeactivateVariationInput input,
            global::System.Threading.CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Watch the operation results.
        /// The operation results will be automatically updated on store changes
        /// and depending on the <paramref name="strategy"/> the operation is also
        /// automatically refetched from the server.
        /// </summary>
        /// <param name="input">
        /// The variable input parameters for processing inventory display data changes.
        /// </param>
        /// <param name="strategy">
        /// The execution strategy.
        /// </param>
        /// <remarks>
        /// If <paramref name="strategy"/> is not defined <see cref="ExecutionStrategy.NetworkOnly"/>
        /// will be used.
        /// </remarks>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "VSTHRD200:Use Async suffix for async methods", Justification = "API convention")]
        global::System.IObservable<global::StrawberryShake.IOperationResult<IDeactivateVariationResult>> Watch(
            global::Quanero.Strawberry.GraphClient.DeactivateVariationInput input,
            global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default);
    }

    /// <summary>
    /// The deactivate variation mutation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IDeactivateVariationResult
    {
        global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation DeactivateVariation { get; }
    }

    /// <summary>
    /// The deactivate variation mutation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IDeactivateVariation_DeactivateVariation
    {
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Errors> Errors { get; }
        
        bool Success { get; }
        
        global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles Styles { get; }
    }

    /// <summary>
    /// Represents a standardized error response returned when an operation
    /// cannot be completed successfully.
    ///
    /// Each error contains a stable machine-readable code that groups similar
    /// failures and defines how clients should handle them programmatically, along with
    /// a human-readable message describing the specific cause of the error.
    ///
    /// Responses may include multiple errors when a single request fails for
    /// different reasons.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IDeactivateVariation_DeactivateVariation_Errors
    {
        string? Code { get; }
        
        string? Field { get; }
        
        string? Message { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IDeactivateVariation_DeactivateVariation_Styles
    {
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes> Nodes { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IDeactivateVariation_DeactivateVariation_Styles_Nodes
    {
        global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations
    {
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes> Nodes { get; }
    }

    /// <summary>
    /// The status of a font license activation/deactivation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        string? ActivationState { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes
    {
        string? Md5 { get; }
        
        global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }
    }
}
