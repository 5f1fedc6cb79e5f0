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
    public partial interface IGetUserFontListResult
    {
        public global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists? GetStylesOfAllFontLists { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserFontList_GetStylesOfAllFontLists
    {
        public global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles? Styles { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserFontList_GetStylesOfAllFontLists_Styles
    {
        global::System.Int32 TotalCount { get; }
        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes>? Nodes { get; }
        public global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo? PageInfo { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes
    {
        global::System.String __typename { get; }
        public global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations? Variations { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations
    {
        global::System.String __typename { get; }
        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes>? Nodes { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes
    {
        global::System.String __typename { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes
    {
        public global::System.String? Md5 { get; }
        public global::System.String? PsName { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes
    {
        public global::System.String? Md5 { get; }
        public global::System.String? PsName { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_ImportedStyle : global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes
    {
        global::System.String Id { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_InventoryStyle : global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes
    {
        global::System.String? Id { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo
    {
        public global::System.Boolean HasNextPage { get; }
        public global::System.Int32 PageSize { get; }
        public global::System.Int32 PageNum { get; }
    }

    /* ─── Query interface ─── */
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetUserFontListQuery : global::StrawberryShake.IOperationRequestFactory
    {
        global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetUserFontListResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.GetMyLibraryFamiliesInput input, global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetUserFontListResult>> Watch(global::Quanero.Strawberry.GraphClient.GetMyLibraryFamiliesInput input, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null);
    }
}
