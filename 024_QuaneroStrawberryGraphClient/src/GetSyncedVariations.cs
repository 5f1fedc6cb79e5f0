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
    public partial interface IGetSyncedVariationsResult
    {
        public global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations? GetSyncedVariations { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSyncedVariations_GetSyncedVariations
    {
        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes>? Nodes { get; }
        public global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_PageInfo? PageInfo { get; }
        global::System.Int32 TotalCount { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSyncedVariations_GetSyncedVariations_Nodes
    {
        global::System.String? Md5 { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSyncedVariations_GetSyncedVariations_Nodes_ImportedDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes
    {
        public global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus? ActivatedStatus { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus
    {
        public global::System.String ActivationState { get; }
        public global::System.Nullable<System.DateTimeOffset> ActivatedOn { get; }
        public global::System.Nullable<System.DateTimeOffset> DeactivatedOn { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSyncedVariations_GetSyncedVariations_Nodes_InventoryDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes
    {
        public global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_1? ActivatedStatus { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_1
    {
        public global::System.String ActivationState { get; }
        public global::System.Nullable<System.DateTimeOffset> ActivatedOn { get; }
        public global::System.Nullable<System.DateTimeOffset> DeactivatedOn { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSyncedVariations_GetSyncedVariations_PageInfo
    {
        public global::System.Boolean HasNextPage { get; }
        public global::System.String EndCursor { get; }
    }

    /* ─── Query interface ─── */
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSyncedVariationsQuery : global::StrawberryShake.IOperationRequestFactory
    {
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult>> ExecuteAsync(global::System.Int32 first, global::System.String? after, global::System.Boolean? isActive, global::System.Collections.Generic.IReadOnlyList<global::System.String>? md5s, global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult>> Watch(global::System.Int32 first, global::System.String? after, global::System.Boolean? isActive, global::System.Collections.Generic.IReadOnlyList<global::System.String>? md5s, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null);
    }
}
