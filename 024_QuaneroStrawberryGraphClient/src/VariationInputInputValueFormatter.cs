using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;

using System.Text.Json;
using System.Text.Json.Serialization;

using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class VariationInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter, global::StrawberryShake.Serialization.IInputValueFormatter, global::StrawberryShake.Serialization.ISerializer
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter = null!;

        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter = null!;

        public global::System.String TypeName => "VariationInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        public global::System.Object? Format(global::System.Object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not global::Quanero.Strawberry.GraphClient.VariationInput inputObject ||
                runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IVariationInputInfo info)
            {
                throw new global::System.ArgumentException(nameof(runtimeValue));
            }

            var inputValueResults = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>>();

            if (info.IsIdSet)
            {
                inputValueResults.Add(new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>("id", FormatId(inputObject.Id)));
            }

            if (info.IsMd5Set)
            {
                inputValueResults.Add(new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>("md5", FormatMd5(inputObject.Md5)));
            }

            return inputValueResults;
        }

        private global::System.Object? FormatId(global::System.String? input)
        {
            if (input is null)
            {
                return input;
            }

            return _iDFormatter.Format(input);
        }

        private global::System.Object? FormatMd5(global::System.String? input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format(input);
        }
    }
}
