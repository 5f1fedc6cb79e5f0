/*
 * Internal assignment flags for the style filter's six fields; a false flag means the field was
 * left unset, not given a default.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    internal interface IStyleFilterInputInfo
    {
        global::System.Boolean IsStyleIdsSet { get; }

        global::System.Boolean IsIsAddedSet { get; }

        global::System.Boolean IsIsProductionSet { get; }

        global::System.Boolean IsPageInfoSet { get; }

        global::System.Boolean IsOnlyDefaultSet { get; }

        global::System.Boolean IsMatchVariationSet { get; }
    }
}
