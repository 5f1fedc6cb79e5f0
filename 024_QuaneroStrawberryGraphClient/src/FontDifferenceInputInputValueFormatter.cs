using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;

using System.Text.Json;
using System.Text.Json.Serialization;

using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class FontDifferenceInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter, global::StrawberryShake.Serialization.IInputValueFormatter, global::StrawberryShake.Serialization.ISerializer
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _fontDifferenceMd5PairFormatter = null!;

        public global::System.String TypeName => "FontDifferenceInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _fontDifferenceMd5PairFormatter = serializerResolver.GetInputValueFormatter("FontDifferenceMd5Pair");
        }

        public global::System.Object? Format(global::System.Object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not global::Quanero.Strawberry.GraphClient.FontDifferenceInput inputObject ||
                runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IFontDifferenceInputInfo info)
            {
                throw new global::System.ArgumentException(nameof(runtimeValue));
            }

            var inputValueResults = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>>();

            if (info.IsPairsSet)
            {
                inputValueResults.Add(new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>("pairs", FormatPairs(inputObject.Pairs)));
            }

            return inputValueResults;
        }

        private global::System.Object? FormatPairs(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.FontDifferenceMd5Pair> input)
        {
            if (input is null)
            {
                throw new global::System.ArgumentNullException(nameof(input));
            }

            var inputList = new global::System.Collections.Generic.List<global::System.Object?>();

            foreach (var input_elm in input)
            {
                if (input_elm is null)
                {
                    throw new global::System.ArgumentNullException(nameof(input_elm));
                }
                inputList.Add(_fontDifferenceMd5PairFormatter.Format(input_elm));
            }

            return inputList;
        }
    }
}
