/*
 * Paging info for the thin-client result: whether more pages exist and an integer After.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo
    {
        global::System.Boolean HasNextPage { get; }

        /// <summary>
        /// An Int32, so it holds a number even when HasNextPage is false.
        /// </summary>
        global::System.Int32 After { get; }
    }
}
