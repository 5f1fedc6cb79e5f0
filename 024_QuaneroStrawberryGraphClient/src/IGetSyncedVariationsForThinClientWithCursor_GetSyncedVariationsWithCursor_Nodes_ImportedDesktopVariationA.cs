/*
 * Thin-client node subtype for imported desktop variations, adding a non-null Id to the base
 * fields.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        /// <summary>
        /// Reached only by casting a base node to this interface.
        /// </summary>
        global::System.String Id { get; }
    }
}
