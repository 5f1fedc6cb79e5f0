/*
 * Sync status of a full-query node: synced and unsynced timestamps, a state string and a string
 * After, all nullable.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus
    {
        /// <summary>
        /// DateTimeOffset?, so the offset travels with the time.
        /// </summary>
        global::System.DateTimeOffset? SyncedOn { get; }

        global::System.String? SyncedState { get; }

        global::System.DateTimeOffset? UnSyncedOn { get; }
        
        global::System.String? After { get; }
    }
}
