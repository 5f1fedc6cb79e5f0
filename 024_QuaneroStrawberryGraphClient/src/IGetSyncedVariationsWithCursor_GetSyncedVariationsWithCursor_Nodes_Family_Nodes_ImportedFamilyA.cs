/*
 * Imported family subtype of the family node, with a required Id, optional Name and Url, and
 * styles but no Foundry.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_ImportedFamily : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes
    {
        global::System.String Id { get; }

        global::System.String? Name { get; }

        global::System.String? Url { get; }

        /// <summary>
        /// Uses Styles_1, whose nodes are the _1 style types, not the Styles type used by the
        /// inventory family.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1 Styles { get; }
    }
}
