/*
 * Supported languages of an imported desktop variation, shaped like SupportedLanguages but a
 * separate type.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1
    {
        /// <summary>
        /// The list may be null and so may each string in it.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::System.String?>? Nodes { get; }
    }
}
