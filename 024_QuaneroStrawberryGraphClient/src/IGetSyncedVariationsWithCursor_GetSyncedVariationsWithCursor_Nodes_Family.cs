/*
 * Holds the family nodes attached to a variation node.
 */
#nullable enable

using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family
    {
        /// <summary>
        /// Both the list and its items are nullable, so check the list for null and skip null
        /// entries.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes?>? Nodes { get; }
    }
}
