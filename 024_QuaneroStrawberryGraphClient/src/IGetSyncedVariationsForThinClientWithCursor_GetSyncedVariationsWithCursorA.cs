/*
 * One page of thin-client results with a count, paging info and nodes.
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
    public partial interface IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor
    {
        global::System.Int32 TotalCount { get; }

        /// <summary>
        /// Tells whether another page follows and carries the integer After value.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo PageInfo { get; }

        /// <summary>
        /// Items are typed by the base node interface; cast to a desktop-variation subtype to reach
        /// Id.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes> Nodes { get; }
    }
}
