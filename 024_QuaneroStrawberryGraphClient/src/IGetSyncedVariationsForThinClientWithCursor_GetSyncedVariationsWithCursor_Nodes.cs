/*
 * Base shape of every thin-client node; Id lives only on the desktop-variation subtypes that
 * extend it.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        /// <summary>
        /// Names the concrete GraphQL type, which decides which subtype the node is.
        /// </summary>
        global::System.String __typename { get; }

        global::System.String? Md5 { get; }

        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? SyncStatus { get; }
    }
}
