/*
 * Root of the full query result, holding the paged GetSyncedVariationsWithCursor payload with
 * families, styles and languages beneath it.
 */
#nullable enable

using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursorResult
    {
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor
            GetSyncedVariationsWithCursor { get; }
    }
}
