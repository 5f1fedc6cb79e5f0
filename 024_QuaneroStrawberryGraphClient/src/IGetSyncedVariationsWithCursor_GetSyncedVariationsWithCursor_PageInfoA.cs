/*
 * Paging info for the full query: whether more pages follow, the page size and an integer After.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo
    {
        global::System.Boolean HasNextPage { get; }

        /// <summary>
        /// Absent from the thin-client page info.
        /// </summary>
        global::System.Int32 PageSize { get; }
        
        global::System.Int32 After { get; }
    }
}
