/*
 * Visual metrics of an InventoryStyle_1, structurally the same as the other VisualProperties types
 * but a separate interface.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2
    {
        /// <summary>
        /// Nullable Int32; use HasValue or a null check before reading.
        /// </summary>
        global::System.Int32? Width { get; }

        global::System.Double? XHeight { get; }

        global::System.Double? Weight { get; }

        global::System.Int32? Slant { get; }

        global::System.Double? Contrast { get; }
    }
}
