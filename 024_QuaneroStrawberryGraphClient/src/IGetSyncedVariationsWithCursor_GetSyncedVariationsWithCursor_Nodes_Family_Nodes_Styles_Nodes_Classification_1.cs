/*
 * Classification of an ImportedStyle; same fields as the other classification types but a separate
 * interface, so values don't convert between them.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1
    {
        global::System.String? Stretch { get; }

        /// <summary>
        /// Int32, never null, unlike Stretch and Style.
        /// </summary>
        global::System.Int32 Weight { get; }

        global::System.String? Style { get; }
    }
}
