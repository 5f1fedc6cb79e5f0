/*
 * Thin-client node subtype for inventory desktop variations; it has the same shape as the imported
 * subtype but is a separate interface.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        /// <summary>
        /// Requires a type test or cast to read.
        /// </summary>
        global::System.String Id { get; }
    }
}
