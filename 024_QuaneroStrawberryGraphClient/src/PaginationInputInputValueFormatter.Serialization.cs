using System.Collections.Generic;
using StrawberryShake;
using Quanero.Strawberry.GraphClient.State;
using System;
using Quanero.Strawberry.GraphClient;
using System.CodeDom.Compiler;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class PaginationInputInputValueFormatter
        : global::StrawberryShake.Serialization.IInputObjectFormatter
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _intFormatter =
            default!;

        public string TypeName => "PaginationInput";

        public void Initialize(
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return default;
            }

            if (runtimeValue is not PaginationInput entity ||
                runtimeValue is not IPaginationInputInfo info)
            {
                throw new global::System.ArgumentException(
                    "runtimeValue");
            }

            var fields = new global::System.Collections.Generic.List<
                global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (info.IsLimitSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "limit", FormatLimit(entity.Limit)));
            }
            if (info.IsSkipSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "skip", FormatSkip(entity.Skip)));
            }
            return fields;
        }

        private object FormatLimit(global::System.Int32 input)
        {
            return _intFormatter.Format(input);
        }

        private object FormatSkip(global::System.Int32 input)
        {
            return _intFormatter.Format(input);
        }

    }
}
