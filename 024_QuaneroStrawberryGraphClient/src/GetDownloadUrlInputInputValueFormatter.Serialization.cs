using System.Collections.Generic;
using StrawberryShake;
using Quanero.Strawberry.GraphClient.State;
using System;
using Quanero.Strawberry.GraphClient;
using System.CodeDom.Compiler;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetDownloadUrlInputInputValueFormatter
        : global::StrawberryShake.Serialization.IInputObjectFormatter
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _activationTypeFormatter =
            default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter =
            default!;

        public string TypeName => "GetDownloadUrlInput";

        public void Initialize(
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _activationTypeFormatter = serializerResolver.GetInputValueFormatter("ActivationType");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return default;
            }

            if (runtimeValue is not GetDownloadUrlInput entity ||
                runtimeValue is not IGetDownloadUrlInputInfo info)
            {
                throw new global::System.ArgumentException(
                    "runtimeValue");
            }

            var fields = new global::System.Collections.Generic.List<
                global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (info.IsTypeSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "type", FormatType(entity.Type)));
            }
            if (info.IsMd5sSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "md5s", FormatMd5s(entity.Md5s)));
            }
            return fields;
        }

        private object FormatType(global::Quanero.Strawberry.GraphClient.ActivationType input)
        {
            return _activationTypeFormatter.Format(input);
        }

        private object FormatMd5s(global::System.Collections.Generic.IReadOnlyList<
                global::System.String> input)
        {
            if (input is null)
            {
                throw new global::System.ArgumentNullException(
                    nameof(input));
            }
            var list = new global::System.Collections.Generic.List<object>();
            foreach (global::System.String element in input)
            {
                if (element is null)
                {
                    throw new global::System.ArgumentNullException(
                        "input_elm");
                }
                list.Add(_stringFormatter.Format(element));
            }
            return list;
        }

    }
}
