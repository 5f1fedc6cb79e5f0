using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;

using System.Text.Json;
using System.Text.Json.Serialization;

using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class FontDifferenceMd5PairInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter, global::StrawberryShake.Serialization.IInputValueFormatter, global::StrawberryShake.Serialization.ISerializer
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter = null!;

        public global::System.String TypeName => "FontDifferenceMd5Pair";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        public global::System.Object? Format(global::System.Object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not global::Quanero.Strawberry.GraphClient.FontDifferenceMd5Pair inputObject ||
                runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IFontDifferenceMd5PairInfo info)
            {
                throw new global::System.ArgumentException(nameof(runtimeValue));
            }

            var inputValueResults = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>>();

            if (info.IsFromMd5Set)
            {
                inputValueResults.Add(new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>("fromMd5", FormatFromMd5(inputObject.FromMd5)));
            }

            if (info.IsToMd5Set)
            {
                inputValueResults.Add(new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>("toMd5", FormatToMd5(inputObject.ToMd5)));
            }

            return inputValueResults;
        }

        private global::System.Object? FormatFromMd5(global::System.String input)
        {
            if (input is null)
            {
                throw new global::System.ArgumentNullException(nameof(input));
            }

            return _stringFormatter.Format(input);
        }

        private global::System.Object? FormatToMd5(global::System.String input)
        {
            if (input is null)
            {
                throw new global::System.ArgumentNullException(nameof(input));
            }

            return _stringFormatter.Format(input);
        }
    }
}
