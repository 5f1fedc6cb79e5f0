/*
 * One page of full results: a count, paging info including page size, and the variation nodes.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor
    {
        global::System.Int32 TotalCount { get; }

        /// <summary>
        /// Unlike the thin-client page info, this one also reports PageSize.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo PageInfo { get; }

        /// <summary>
        /// Items use the base node type; cast to a desktop-variation subtype to reach Id.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes> Nodes { get; }
    }
}
