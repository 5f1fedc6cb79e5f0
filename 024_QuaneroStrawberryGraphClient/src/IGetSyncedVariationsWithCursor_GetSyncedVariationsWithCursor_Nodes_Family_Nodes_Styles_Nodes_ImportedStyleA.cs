/*
 * Imported style reached through an inventory family's Styles; it carries id, name, url,
 * categories, a Classification_1 and VisualProperties_1, but no SortKey or IsDefault, which only
 * the inventory styles have.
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
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle
        : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes
    {
        global::System.String Id { get; }

        global::System.String? Name { get; }

        global::System.String? Url { get; }

        /// <summary>
        /// Neither the list nor its strings are nullable.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::System.String> Categories { get; }

        /// <summary>
        /// Required, not nullable; its type is Classification_1, distinct from the inventory
        /// style's Classification.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1 Classification { get; }

        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1 VisualProperties { get; }
    }
}
