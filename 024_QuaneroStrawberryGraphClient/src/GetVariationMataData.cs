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
    public partial interface IGetVariationsMetaDataResult
    {
        public global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies? GetFamilies { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies
    {
        global::System.String __typename { get; }
        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes>? Nodes { get; }
        public global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_PageInfo? PageInfo { get; }
        global::System.Int32 TotalCount { get; }
        public global::System.Int32? TotalStyleCount { get; }
        public global::System.Int32? TotalVariationCount { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes
    {
        global::System.String __typename { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Foundry
    {
        public global::System.String? Name { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles
    {
        global::System.String __typename { get; }
        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes>? Nodes { get; }
        public global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo? PageInfo { get; }
        global::System.Int32 TotalCount { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes
    {
        global::System.String __typename { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus
    {
        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.BYOFFontAccess>? Accesses { get; }
        public global::System.Nullable<System.Boolean> IsAccessRequested { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification
    {
        global::System.Int32 Weight { get; }
        public global::System.String Stretch { get; }
        public global::System.String Style { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_1
    {
        global::System.String __typename { get; }
        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1>? Nodes { get; }
        public global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1? PageInfo { get; }
        global::System.Int32 TotalCount { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1
    {
        global::System.String __typename { get; }
    }

    /* ─── Query interface ─── */
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaDataQuery : global::StrawberryShake.IOperationRequestFactory
    {
        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.FamilyInput input, global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult>> Watch(global::Quanero.Strawberry.GraphClient.FamilyInput input, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null);
    }
}
