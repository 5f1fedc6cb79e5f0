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
    /// fetch MD5s and their signed URLs only for synced imported variations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFontBridgeDownloadUrlsQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Configure the HTTP request before its send to the server.
        /// </summary>
        /// <param name="configure">The configuration action.</param>
        IGetFontBridgeDownloadUrlsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        
        /// <summary>
        /// Overwrite the request URI.
        /// </summary>
        /// <param name="requestUri">The request URI.</param>
        IGetFontBridgeDownloadUrlsQuery WithRequestUri(global::System.Uri requestUri);
        
        /// <summary>
        /// Overwrite the HTTP client.
        /// </summary>
        /// <param name="httpClient">The HTTP client.</param>
        IGetFontBridgeDownloadUrlsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        
        /// <summary>
        /// Executes the operation.
        /// </summary>
        /// <param name="first">
        /// The maximum number of records to return per page.
        ///
        /// - Defines how many variations are included in the current result set.
        /// - Supports cursor-based pagination using <c>after</c>.
        /// - Recommended range: 25-100.
        /// - Example: first: 50
        /// </param>
        /// <param name="after">
        /// Cursor indicating where to resume pagination.
        ///
        /// - Pass the <c>endCursor</c> value from the previous query result.
        /// - Retrieves records created after that cursor.
        /// - Enables seamless fetching of the next page without offset-based pagination.
        /// - Example: after: "eyJjcmVhdGVkQXQiOiIyMDI2LTAzLTI1VDExOjI1OjEwLjMxOVoiLCJuYW1lIjoiNzc3Mi5vdGYifQ=="
        /// </param>
        /// <param name="isActive">
        /// Filter variations by activation state.
        ///
        /// - true: return only active variations.
        /// - false: return only inactive variations.
        ///
        /// Useful for restricting results to currently active fonts, licensing is still ongoing.
        ///
        /// - Example: isActive: true
        /// </param>
        /// <param name="md5s">
        /// Optional list of MD5 checksums used to filter which variations are returned.
        ///
        /// - If omitted, returns all variations that match the other filters.
        /// - If provided, only variations whose MD5 matches one of the values will be returned. Use commas to deliniate multiple md5 values. e.g "md5a", "md5b"
        ///
        /// Useful scenarios:
        /// - comparing the full list of MD5s in a local directory against server response to determine missing assets.
        /// </param>
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<IGetFontBridgeDownloadUrlsResult>> ExecuteAsync(
            int first,
            string? after,
            bool isActive,
            global::System.Collections.Generic.IReadOnlyList<string>? md5s,
            global::System.Threading.CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Watch the operation results.
        /// The operation results will be automatically updated on store changes
        /// and depending on the <paramref name="strategy"/> the operation is also
        /// automatically refetched from the server.
        /// </summary>
        /// <param name="first">
        /// The maximum number of records to return per page.
        ///
        /// - Defines how many variations are included in the current result set.
        /// - Supports cursor-based pagination using <c>after</c>.
        /// - Recommended range: 25-100.
        /// - Example: first: 50
        /// </param>
        /// <param name="after">
        /// Cursor indicating where to resume pagination.
        ///
        /// - Pass the <c>endCursor</c> value from the previous query result.
        /// - Retrieves records created after that cursor.
        /// - Enables seamless fetching of the next page without offset-based pagination.
        /// - Example: after: "eyJjcmVhdGVkQXQiOiIyMDI2LTAzLTI1VDExOjI1OjEwLjMxOVoiLCJuYW1lIjoiNzc3Mi5vdGYifQ=="
        /// </param>
        /// <param name="isActive">
        /// Filter variations by activation state.
        ///
        /// - true: return only active variations.
        /// - false: return only inactive variations.
        ///
        /// Useful for restricting results to currently active fonts, licensing is still ongoing.
        ///
        /// - Example: isActive: true
        /// </param>
        /// <param name="md5s">
        /// Optional list of MD5 checksums used to filter which variations are returned.
        ///
        /// - If omitted, returns all variations that match the other filters.
        /// - If provided, only variations whose MD5 matches one of the values will be returned. Use commas to deliniate multiple md5 values. e.g "md5a", "md5b"
        ///
        /// Useful scenarios:
        /// - comparing the full list of MD5s in a local directory against server response to determine missing assets.
        /// </param>
        /// <param name="strategy">
        /// The execution strategy.
        /// </param>
        /// <remarks>
        /// If <paramref name="strategy"/> is not defined <see cref="ExecutionStrategy.NetworkOnly"/>
        /// will be used.
        /// </remarks>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "VSTHRD200:Use Async suffix for async methods", Justification = "API convention")]
        global::System.IObservable<global::StrawberryShake.IOperationResult<IGetFontBridgeDownloadUrlsResult>> Watch(
            int first,
            string? after,
            bool isActive,
            global::System.Collections.Generic.IReadOnlyList<string>? md5s,
            global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFontBridgeDownloadUrlsResult
    {
        /// <summary>
        /// Synced variations are paged by cursor: pass null as after on the first call, then pass
        /// the previous PageInfo.EndCursor on each later call.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations GetSyncedVariations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFontBridgeDownloadUrls_GetSyncedVariations
    {
        /// <summary>
        /// Nodes holds at most first entries per call; with first 50 and TotalCount 120, three
        /// calls return 50, 50 and 20.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes> Nodes { get; }
        
        global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo PageInfo { get; }
        
        /// <summary>
        /// TotalCount counts every variation matching isActive and md5s, not only the ones on this
        /// page.
        /// </summary>
        int TotalCount { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes
    {
        /// <summary>
        /// Md5 is non-null on every node, so it can serve as the key for comparing server files
        /// against local hashes and finding missing ones.
        /// </summary>
        string Md5 { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes
    {
        /// <summary>
        /// SignedUrl exists only on the InventoryDesktopVariation variant and may still be null
        /// there, so check it before starting a download.
        /// </summary>
        global::System.Uri? SignedUrl { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo
    {
        /// <summary>
        /// Keep requesting while HasNextPage is true; EndCursor is nullable, so check it as well
        /// before building the next request.
        /// </summary>
        bool HasNextPage { get; }
        
        string? EndCursor { get; }
    }
}
