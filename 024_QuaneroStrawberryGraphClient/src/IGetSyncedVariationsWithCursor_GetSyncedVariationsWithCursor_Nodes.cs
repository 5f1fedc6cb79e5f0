/*
 * Base node of the full query, carrying sync status, file details, deletion flag and family; Id
 * and supported languages appear only on the desktop-variation subtypes.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        global::System.String __typename { get; }

        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? SyncStatus { get; }

        global::System.String? Md5 { get; }

        global::System.String? PsName { get; }

        global::System.String? FileName { get; }

        global::System.String? Format { get; }

        global::System.String? GlobalCustomerId { get; }

        /// <summary>
        /// A nullable Boolean, so true, false and null are three distinct cases to handle.
        /// </summary>
        global::System.Boolean? IsDeleted { get; }

        /// <summary>
        /// Nullable, so a node may come without family data.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family?  Family { get; }
    }
}
