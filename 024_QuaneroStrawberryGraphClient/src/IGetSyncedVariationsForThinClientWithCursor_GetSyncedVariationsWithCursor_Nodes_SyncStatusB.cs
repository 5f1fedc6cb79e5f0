/*
 * Sync state of a thin-client node; SyncedState and After are nullable, __typename is not.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus
    {
        global::System.String? SyncedState { get; }

        /// <summary>
        /// A string, whereas PageInfo.After is an Int32; they are not the same value type.
        /// </summary>
        global::System.String? After { get; }
        
        global::System.String __typename { get; }
    }
}
