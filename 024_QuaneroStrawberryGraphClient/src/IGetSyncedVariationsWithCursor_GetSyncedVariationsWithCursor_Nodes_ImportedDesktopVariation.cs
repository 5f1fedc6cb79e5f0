/*
 * Imported desktop variation subtype of the full node, adding a required Id and its supported
 * languages.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        global::System.String Id { get; }

        /// <summary>
        /// Uses SupportedLanguages_1, separate from the inventory subtype's SupportedLanguages;
        /// this subtype has no IsCustom field.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1 SupportedLanguages { get; }
    }
}
