/*
 * Models a page of assets in connection form: an optional total count, the nodes of the current
 * page typed as the IAssetData interface, and page information for moving between pages.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class AssetConnectionData
    {
        /// <summary>
        /// TotalCount is independent of Nodes: for example, totalCount 120 with a list of 20 nodes
        /// is accepted, since the count may cover more than the page. Only a null __typename
        /// throws.
        /// </summary>
        public AssetConnectionData(string __typename, int? totalCount = null, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IAssetData>? nodes = null, global::Quanero.Strawberry.GraphClient.State.PageInfoData? pageInfo = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            TotalCount = totalCount;
            Nodes = nodes;
            PageInfo = pageInfo;
        }

        public string __typename { get; }

        public int? TotalCount { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IAssetData>? Nodes { get; }

        public global::Quanero.Strawberry.GraphClient.State.PageInfoData? PageInfo { get; }
    }
}
