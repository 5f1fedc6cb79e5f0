/*
 * Inventory desktop variation subtype of the full node, adding a required Id, a nullable IsCustom
 * flag and supported languages.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        global::System.String Id { get; }

        /// <summary>
        /// Nullable Boolean, present only on this subtype.
        /// </summary>
        global::System.Boolean? IsCustom { get; }

        /// <summary>
        /// Unsuffixed SupportedLanguages type, separate from the imported subtype's
        /// SupportedLanguages_1.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages SupportedLanguages { get; }
    }
}
