/*
 * One downloadable variation: an MD5 string and a signed URL, both annotated non-nullable.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetDownloadUrl_GetSyncedVariations_Nodes
    {
        /// <summary>
        /// GraphQL name of the node's concrete type.
        /// </summary>
        global::System.String __typename { get; }

        global::System.String Md5 { get; }

        global::System.Uri SignedUrl { get; }
    }
}
