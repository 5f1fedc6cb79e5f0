/*
 * Inventory style under an imported family's Styles_1; same fields as InventoryStyle but tied to
 * Classification_2 and VisualProperties_2, so the two are not interchangeable.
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
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle_1
        : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1
    {
        /// <summary>
        /// Required, while Name, Url and SortKey are nullable.
        /// </summary>
        global::System.String Id { get; }

        global::System.String? Name { get; }

        global::System.String? Url { get; }

        global::System.String? SortKey { get; }

        /// <summary>
        /// Nullable Boolean: treat null separately from false.
        /// </summary>
        global::System.Boolean? IsDefault { get; }

        global::System.Collections.Generic.IReadOnlyList<global::System.String> Categories { get; }

        /// <summary>
        /// Classification_2 differs only in type identity from Classification.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2 Classification { get; }

        /// <summary>
        /// VisualProperties_2 has the same nullable metrics as the other three variants.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2 VisualProperties { get; }
    }
}
