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
    /// Fetches all families and their styles and variations.
    ///
    /// - Filtering, searching, and sorting are appended afterwards
    ///   based on the source URL or user input.
    ///
    /// - NOTE: To ensure smooth pagination, apply filters before
    ///   applying pagination when cursor-based pagination is implemented.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariationsQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Configure the HTTP request before its send to the server.
        /// </summary>
        /// <param name="configure">The configuration action.</param>
        IGetFamilyFontVariationsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        
        /// <summary>
        /// Overwrite the request URI.
        /// </summary>
        /// <param name="requestUri">The request URI.</param>
        IGetFamilyFontVariationsQuery WithRequestUri(global::System.Uri requestUri);
        
        /// <summary>
        /// Overwrite the HTTP client.
        /// </summary>
        /// <param name="httpClient">The HTTP client.</param>
        IGetFamilyFontVariationsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        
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
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<IGetFamilyFontVariationsResult>> ExecuteAsync(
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
        global::System.IObservable<global::StrawberryShake.IOperationResult<IGetFamilyFontVariationsResult>> Watch(
            global::Quanero.Strawberry.GraphClient.FamilyInput input,
            global::Quanero.Strawberry.GraphClient.StyleInput styleFilterInput,
            global::Quanero.Strawberry.GraphClient.PaginationInput variationPagination,
            global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariationsResult
    {
        global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies GetFamilies { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies
    {
        /// <summary>
        /// TotalCount counts every matching family, not only those in Nodes; with PageSize 20 and
        /// TotalCount 45 there are three pages, and the last one holds 5.
        /// </summary>
        int TotalCount { get; }
        
        /// <summary>
        /// Families are paged by page number (PageNum, PageSize, HasNextPage), unlike the
        /// cursor-based paging of the synced-variations query.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_PageInfo PageInfo { get; }
        
        /// <summary>
        /// Each node is one of the family kinds below; test for ImportedFamily or InventoryFamily
        /// to reach Id and Styles.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes> Nodes { get; }
    }

    /// <summary>
    /// Imported families are raw type families originating from foundry sync.
    /// They represent the original typographic source data before applying
    /// the in-house style and variation modeling, as well as some metadata modification
    /// overdrive fields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_ImportedFamily : global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes
    {
        /// <summary>
        /// ImportedFamily leads to Styles while InventoryFamily leads to Styles_1; the two trees
        /// are separate types even though their shapes match, so code that walks both needs a
        /// branch for each.
        /// </summary>
        string Id { get; }
        
        global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles Styles { get; }
    }

    /// <summary>
    /// Inventory families are projects that represent a designer's
    /// own font families in the system.
    /// They combine shared metadata with versioned assets, allowing
    /// designers to upload new font versions and maintain a consistent
    /// public identity while evolving production files behind the scenes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_InventoryFamily : global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes
    {
        string Id { get; }
        
        /// <summary>
        /// Styles_1 holds Styles_Nodes_1, whose variants are ImportedStyle_1 and InventoryStyle_1;
        /// the numeric suffixes do not follow the family kind, so always follow the declared type.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_1 Styles { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles
    {
        /// <summary>
        /// TotalCount counts the family's styles that match styleFilterInput; compare it with
        /// Nodes.Count before treating the list as complete.
        /// </summary>
        int TotalCount { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes> Nodes { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_1
    {
        int TotalCount { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_1> Nodes { get; }
    }

    /// <summary>
    /// Represents an imported font style that defines the shared typographic
    /// identity of a family (weight, italic, width, etc.) and links together 
    /// all variations representing different font technologies
    /// (such as Desktop, Webfont, or TrueType)
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle : global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes
    {
        string Id { get; }
        
        /// <summary>
        /// This style leads to Variations, whose desktop variant is ImportedDesktopVariation.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations Variations { get; }
    }

    /// <summary>
    /// Represents a unique styling combination producing a visually distinct appearance.
    /// An style defines how text looks when using this font.
    /// Variations link the style to one or more version of associated asset files.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1 : global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_1
    {
        string Id { get; }
        
        /// <summary>
        /// ImportedStyle_1 leads to Variations_2, whose desktop variant is
        /// ImportedDesktopVariation_2, not ImportedDesktopVariation.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_2 Variations { get; }
    }

    /// <summary>
    /// An Inventory Style contains variations which in turn can contain different asset versions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle : global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes
    {
        string Id { get; }
        
        /// <summary>
        /// InventoryStyle leads to Variations_1, whose desktop variant is
        /// InventoryDesktopVariation_1.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_1 Variations { get; }
    }

    /// <summary>
    /// An Inventory Style contains variations which in turn can contain different asset versions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1 : global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_1
    {
        string Id { get; }
        
        /// <summary>
        /// InventoryStyle_1 leads to Variations_3, whose desktop variant is
        /// InventoryDesktopVariation_3.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_3 Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations
    {
        /// <summary>
        /// TotalCount counts all of the style's variations, while Nodes holds one page sized by
        /// variationPagination; with pageSize 10 and TotalCount 23 the style needs three pages, and
        /// the last holds 3.
        /// </summary>
        int TotalCount { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_1
    {
        int TotalCount { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> Nodes { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_2
    {
        int TotalCount { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_2> Nodes { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_3
    {
        int TotalCount { get; }
        
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_3> Nodes { get; }
    }

    /// <summary>
    /// Represents an imported desktop font variation: a formatted font file (OTF, TTF)
    /// associated with a specific variation of a specific imported font style.
    /// This file is designed to upload the desktop OTF/TTF or webfont WOFF/WOFF2 files to typesense (the search engine)
    /// as backup when the GCP buckets (raw assets and webfonts) are down.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        /// <summary>
        /// Md5 and PsName are both non-null on every desktop variant of this query, so either can
        /// key a lookup without a null check.
        /// </summary>
        string Md5 { get; }
        
        string PsName { get; }
    }

    /// <summary>
    /// Represents an imported desktop font variation: a formatted font file (OTF, TTF)
    /// associated with a specific variation of a specific imported font style.
    /// This file is designed to upload the desktop OTF/TTF or webfont WOFF/WOFF2 files to typesense (the search engine)
    /// as backup when the GCP buckets (raw assets and webfonts) are down.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2 : global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_2
    {
        string Md5 { get; }
        
        string PsName { get; }
    }

    /// <summary>
    /// In-House variations are font asset files uploaded to the designer's workspace.
    /// They use the same Variation model as Imported Variations but are explicitly
    /// tied to a particular asset type. Although stored in GCS as versioned files
    /// (e.g SampleSans-Regular_[UUID].otf, SampleSans-Bold_[NEWUUID].otf), to the end user,
    /// the imagined font file is SampleSans-Regular.otf
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1 : global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        /// <summary>
        /// Inventory variations can be stored as several versioned files behind one user-facing
        /// file name, so match on Md5 to tell the versions apart.
        /// </summary>
        string Md5 { get; }
        
        string PsName { get; }
    }

    /// <summary>
    /// In-House variations are font asset files uploaded to the designer's workspace.
    /// They use the same Variation model as Imported Variations but are explicitly
    /// tied to a particular asset type. Although stored in GCS as versioned files
    /// (e.g SampleSans-Regular_[UUID].otf, SampleSans-Bold_[NEWUUID].otf), to the end user,
    /// the imagined font file is SampleSans-Regular.otf
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3 : global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_3
    {
        string Md5 { get; }
        
        string PsName { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_PageInfo
    {
        /// <summary>
        /// PageNum and PageSize describe the families page, not the per-style variation pages;
        /// carry the returned PageNum forward rather than assuming whether it starts at 0 or 1.
        /// </summary>
        int PageNum { get; }
        
        int PageSize { get; }
        
        /// <summary>
        /// Stop requesting family pages when HasNextPage is false, rather than deriving the end
        /// from TotalCount, which can change between requests.
        /// </summary>
        bool HasNextPage { get; }
    }
}
