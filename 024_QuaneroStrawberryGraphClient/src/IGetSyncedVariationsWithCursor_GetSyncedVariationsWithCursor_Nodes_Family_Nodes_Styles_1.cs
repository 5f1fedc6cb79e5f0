/*
 * Style list of an imported family.
 */
#nullable enable

using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1
    {
        /// <summary>
        /// Items are the _1 style node base; cast to InventoryStyle_1 or ImportedStyle_1 to read
        /// Id, Classification and the rest.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1> Nodes { get; }
    }
}
