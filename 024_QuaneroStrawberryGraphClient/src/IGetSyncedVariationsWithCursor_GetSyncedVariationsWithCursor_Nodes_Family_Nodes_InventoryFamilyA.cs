/*
 * Inventory family subtype of the family node, adding a nullable Foundry to the fields the
 * imported family also has.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_InventoryFamily : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes
    {
        global::System.String Id { get; }

        global::System.String? Name { get; }

        global::System.String? Url { get; }

        /// <summary>
        /// Nullable, so a family may have no foundry.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry? Foundry { get; }

        /// <summary>
        /// Uses Styles, whose nodes are the unsuffixed ImportedStyle and InventoryStyle types,
        /// separate from the _1 set under the imported family.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles Styles { get; }
    }
}
