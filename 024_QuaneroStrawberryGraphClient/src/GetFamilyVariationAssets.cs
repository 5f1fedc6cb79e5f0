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
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssetsQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Configure the HTTP request before its send to the server.
        /// </summary>
        /// <param name="configure">The configuration action.</param>
        IGetFamilyVariationAssetsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        
        /// <summary>
        /// Overwrite the request URI.
        /// </summary>
        /// <param name="requestUri">The request URI.</param>
        IGetFamilyVariationAssetsQuery WithRequestUri(global::System.Uri requestUri);
        
        /// <summary>
        /// Overwrite the HTTP client.
        /// </summary>
        /// <param name="httpClient">The HTTP client.</param>
        IGetFamilyVariationAssetsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        
        /// <summary>
        /// Executes the operation.
        /// </summary>
        /// <param name="input">Select which families to query</param>
        /// <param name="styleFilterInput">
        /// Filter each family's styles list.
        /// Combinable with family filters and intersects with them.
        /// </param>
        /// <param name="variationPagination">
        /// Paginates each style's variations list.
        /// Must be defined inside the styles node since each style has its own paginated variation set.
        ///
        /// Example: If the input pageSize = 10, each style will return up to 10 variations and include
        /// pagination metadata (pageNum, pageSize, hasNextPage). The client can then request additional
        /// pages of variation for any style.
        /// </param>
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<IGetFamilyVariationAssetsResult>> ExecuteAsync(
            global::Quanero.Strawberry.GraphClient.FamilyInput input,
            global::Quanero.Strawberry.GraphClient.StyleInput styleFilterInput,
            global::Quanero.Strawberry.GraphClient.PaginationInput variationPagination,
            global::System.Threading.CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Watch the operation results.
        /// The operation results will be automatically updated on store changes
        /// and depending on the <paramref name="strategy"/> the operation is also
        /// automatically refetched from the server.
        /// </summary>
        /// <param name="input">Select which families to query</param>
        /// <param name="styleFilterInput">
        /// Filter each family's styles list.
        /// Combinable with family filters and intersects with them.
        /// </param>
        /// <param name="variationPagination">
        /// Paginates each style's variations list.
        /// Must be defined inside the styles node since each style has its own paginated variation set.
        ///
        /// Example: If the input pageSize = 10, each style will return up to 10 variations and include
        /// pagination metadata (pageNum, pageSize, hasNextPage). The client can then request additional
        /// pages of variation for any style.
        /// </param>
        /// <param name="strategy">
        /// The execution strategy.
        /// </param>
        /// <remarks>
        /// If <paramref name="strategy"/> is not defined <see cref="ExecutionStrategy.NetworkOnly"/>
        /// will be used.
        /// </remarks>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "VSTHRD200:Use Async suffix for async methods", Justification = "API convention")]
        global::System.IObservable<global::StrawberryShake.IOperationResult<IGetFamilyVariationAssetsResult>> Watch(
            global::Quanero.Strawberry.GraphClient.FamilyInput input,
            global::Quanero.Strawberry.GraphClient.StyleInput styleFilterInput,
            global::Quanero.Strawberry.GraphClient.PaginationInput variationPagination,
            global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssetsResult
    {
        global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies GetFamilies { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies
    {
        int TotalCount { get; }
        
        global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_PageInfo PageInfo { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes> Nodes { get; }
        
        /// <summary>
        /// __typename is selected at every level of this query so each node's concrete kind can be
        /// read at runtime.
        /// </summary>
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes
    {
        /// <summary>
        /// This base exposes only __typename; Id, Name and Styles exist only on ImportedFamily and
        /// InventoryFamily, so narrow the type before reading them.
        /// </summary>
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_ImportedFamily : global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes
    {
        string Id { get; }
        
        /// <summary>
        /// Name is nullable on families and styles but required on variations and assets, so only
        /// the upper levels need a null check.
        /// </summary>
        string? Name { get; }
        
        global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles Styles { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_InventoryFamily : global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes
    {
        string Id { get; }
        
        string? Name { get; }
        
        /// <summary>
        /// InventoryFamily leads to Styles_1, whose nodes can be InventoryStyle_1, while
        /// ImportedFamily leads to Styles, whose nodes can be ImportedStyle.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1 Styles { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles
    {
        int TotalCount { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes> Nodes { get; }
        
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1
    {
        int TotalCount { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1> Nodes { get; }
        
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes
    {
        /// <summary>
        /// As with families, a style node exposes only __typename until it is narrowed to
        /// ImportedStyle or InventoryStyle_1.
        /// </summary>
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1
    {
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle : global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes
    {
        string Id { get; }
        
        string? Name { get; }
        
        /// <summary>
        /// ImportedStyle leads to Variations and then to ImportedDesktopVariation with Assets;
        /// InventoryStyle_1 leads to Variations_1 and then to InventoryDesktopVariation_1 with
        /// Assets_1.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1 : global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1
    {
        string Id { get; }
        
        string? Name { get; }
        
        global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_1 Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations
    {
        /// <summary>
        /// TotalCount counts all of the style's variations, while Nodes holds one page sized by
        /// variationPagination; with pageSize 10 and TotalCount 4, all 4 arrive in one page.
        /// </summary>
        int TotalCount { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_1
    {
        int TotalCount { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> Nodes { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        /// <summary>
        /// A variation node exposes only __typename until it is narrowed to its desktop variant,
        /// which carries Md5, PsName, Name and Assets.
        /// </summary>
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets
    {
        string Id { get; }
        
        string Name { get; }
        
        /// <summary>
        /// AccessIds is declared non-null but may hold no entries, so iterate it rather than
        /// indexing its first element.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<int> AccessIds { get; }
        
        global::Quanero.Strawberry.GraphClient.AssetType AssetType { get; }
        
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1
    {
        string Id { get; }
        
        string Name { get; }
        
        global::System.Collections.Generic.IReadOnlyList<int> AccessIds { get; }
        
        global::Quanero.Strawberry.GraphClient.AssetType AssetType { get; }
        
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        string Md5 { get; }
        
        string PsName { get; }
        
        /// <summary>
        /// The variation's Name and each asset's Name are separate values, so do not use one in
        /// place of the other.
        /// </summary>
        string Name { get; }
        
        /// <summary>
        /// One variation can list several assets, each with its own Id and AssetType; select an
        /// asset by AssetType rather than by its position.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets> Assets { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1 : global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        string Md5 { get; }
        
        string PsName { get; }
        
        string Name { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1> Assets { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyVariationAssets_GetFamilies_PageInfo
    {
        int PageNum { get; }
        
        int PageSize { get; }
        
        /// <summary>
        /// Stop paging families when HasNextPage is false; PageNum and PageSize describe only the
        /// family list, not the per-style variation lists.
        /// </summary>
        bool HasNextPage { get; }
        
        string __typename { get; }
    }
}
