/*
 * Imported style reached through an imported family's Styles_1; same fields as ImportedStyle but
 * wired to Classification_3 and VisualProperties_3, so code written for one does not accept the
 * other.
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
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle_1
        : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1
    {
        /// <summary>
        /// Required string, while Name and Url may be null.
        /// </summary>
        global::System.String Id { get; }

        global::System.String? Name { get; }

        global::System.String? Url { get; }

        /// <summary>
        /// Non-nullable list of non-nullable strings.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::System.String> Categories { get; }

        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3 Classification { get; }

        /// <summary>
        /// Required; holds the nullable numeric metrics in VisualProperties_3.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3 VisualProperties { get; }
    }
}
