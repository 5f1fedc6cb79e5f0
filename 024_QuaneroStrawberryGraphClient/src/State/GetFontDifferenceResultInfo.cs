/*
 * Holds the raw font-difference pair list of a font-difference result, which
 * GetFontDifferenceResultFactory reads to build the typed result. It reports no entity IDs and
 * always reports version 0.
 */
using System;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetFontDifferenceResultInfo : IOperationResultDataInfo
    {
        public GetFontDifferenceResultInfo(IReadOnlyList<FontDifferencePairData> fontDifference)
        {
            FontDifference = fontDifference;
        }

        public IReadOnlyList<FontDifferencePairData> FontDifference { get; }

        public IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => 0UL;

        /// <summary>
        /// The version argument is discarded: the copy shares the same FontDifference list, and its
        /// Version stays 0.
        /// </summary>
        public IOperationResultDataInfo WithVersion(ulong version)
        {
           return new GetFontDifferenceResultInfo(FontDifference);
        }
    }
}
