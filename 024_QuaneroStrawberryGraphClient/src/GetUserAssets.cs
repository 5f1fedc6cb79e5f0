using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using StrawberryShake;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;
using StrawberryShake.Serialization;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake.Json;

namespace Quanero.Strawberry.GraphClient
{
    /* ─── Result interface + entity types ─── */
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserAssetsResult
    {
        public global::Quanero.Strawberry.GraphClient.IGetUserAssets_GetAssets? GetAssets { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserAssets_GetAssets
    {
        global::System.Int32 TotalCount { get; }
        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetUserAssets_GetAssets_Nodes>? Nodes { get; }
        public global::Quanero.Strawberry.GraphClient.IGetUserAssets_GetAssets_PageInfo? PageInfo { get; }
        global::System.String __typename { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserAssets_GetAssets_Nodes
    {
        public global::System.String Id { get; }
        public global::System.String? Name { get; }
        public global::Quanero.Strawberry.GraphClient.AssetType AssetType { get; }
        global::System.String __typename { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserAssets_GetAssets_PageInfo
    {
        global::System.Int32 PageNum { get; }
        global::System.Int32 PageSize { get; }
        global::System.Boolean HasNextPage { get; }
        global::System.String __typename { get; }
    }

    /* ─── Query interface ─── */
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserAssetsQuery : global::StrawberryShake.IOperationRequestFactory
    {
        global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.GetAssetsInput input, global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult>> Watch(global::Quanero.Strawberry.GraphClient.GetAssetsInput input, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null);
    }
}
