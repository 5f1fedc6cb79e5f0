/*
 * Wraps the download-url query's list of variation nodes.
 */
#nullable enable

using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetDownloadUrl_GetSyncedVariations
    {
        /// <summary>
        /// Annotated non-nullable for both the list and its items; an empty list is still possible.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<
            global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations_Nodes> Nodes { get; }
    }
}
