/*
 * Inventory style under an inventory family's Styles; beyond the imported style's fields it adds
 * SortKey and IsDefault, and links to the unsuffixed Classification and VisualProperties types.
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
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle
        : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes
    {
        global::System.String Id { get; }

        global::System.String? Name { get; }

        global::System.String? Url { get; }

        global::System.String? SortKey { get; }

        /// <summary>
        /// A nullable Boolean, so null is distinct from false.
        /// </summary>
        global::System.Boolean? IsDefault { get; }

        /// <summary>
        /// Non-nullable list of non-nullable strings.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::System.String> Categories { get; }

        /// <summary>
        /// Required; unsuffixed Classification type, not shared with the imported styles.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification Classification { get; }

        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties VisualProperties { get; }
    }
}
