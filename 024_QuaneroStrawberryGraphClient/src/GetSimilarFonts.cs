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
    /* ─── Result type ─── */
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFontsResult
    {
        public global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts? GetSimilarFonts { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts
    {
        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes>? Nodes { get; }
        public global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_PageInfo? PageInfo { get; }
        global::System.Int32 TotalCount { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes
    {
        global::System.String __typename { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_InventoryDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes
    {
        global::System.String Id { get; }
        public global::System.String? Md5 { get; }
        public global::System.String? Name { get; }
        public global::System.String? PsName { get; }
        public global::System.String? Version { get; }
        public global::System.String? Format { get; }
        public global::System.String? TypographyFamilyName { get; }
        public global::System.String? TypographicSubFamilyName { get; }
        public global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess? UserAccess { get; }
        public global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style? Style { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess
    {
        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.BYOFFontAccess>? Accesses { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_Style
    {
        global::System.String __typename { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle : global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style
    {
        global::System.String? Id { get; }
        public global::System.String? Name { get; }
        public global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family? Family { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family
    {
        global::System.String __typename { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily : global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family
    {
        public global::System.String? Name { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_InventoryWebVariation : global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes
    {
        global::System.String Id { get; }
        public global::System.String? Md5 { get; }
        public global::System.String? Name { get; }
        public global::System.String? PsName { get; }
        public global::System.String? Version { get; }
        public global::System.String? Format { get; }
        public global::System.String? TypographyFamilyName { get; }
        public global::System.String? TypographicSubFamilyName { get; }
        public global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_1? UserAccess { get; }
        public global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1? Style { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_1
    {
        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.BYOFFontAccess>? Accesses { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1
    {
        global::System.String __typename { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle_1 : global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1
    {
        global::System.String? Id { get; }
        public global::System.String? Name { get; }
        public global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1? Family { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1
    {
        global::System.String __typename { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily_1 : global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1
    {
        public global::System.String? Name { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFonts_GetSimilarFonts_PageInfo
    {
        global::System.Int32 PageNum { get; }
        global::System.Int32 PageSize { get; }
        global::System.Boolean HasNextPage { get; }
    }

    /* ─── Query interface ─── */
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetSimilarFontsQuery : global::StrawberryShake.IOperationRequestFactory
    {
        global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.GetVariationInput input, global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult>> Watch(global::Quanero.Strawberry.GraphClient.GetVariationInput input, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null);
    }
}
