/*
 * Internal flags on the synced-variations input telling whether variation ids, Since, IsActive and
 * page info were each assigned.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    internal interface ISyncedVariationsInputInfo
    {
        global::System.Boolean IsVariationIdsSet { get; }

        /// <summary>
        /// Absent from the cursor input's flags.
        /// </summary>
        global::System.Boolean IsSinceSet { get; }

        global::System.Boolean IsIsActiveSet { get; }

        global::System.Boolean IsPageInfoSet { get; }
    }
}
