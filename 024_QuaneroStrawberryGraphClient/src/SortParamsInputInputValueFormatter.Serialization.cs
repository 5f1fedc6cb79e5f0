using System.Collections.Generic;
using StrawberryShake;
using Quanero.Strawberry.GraphClient.State;
using System;
using Quanero.Strawberry.GraphClient;
using System.CodeDom.Compiler;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class SortParamsInputInputValueFormatter
        : global::StrawberryShake.Serialization.IInputObjectFormatter
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter =
            default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _sortOrderFormatter =
            default!;

        public string TypeName => "SortParamsInput";

        public void Initialize(
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _sortOrderFormatter = serializerResolver.GetInputValueFormatter("SortOrder");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return default;
            }

            if (runtimeValue is not SortParamsInput entity ||
                runtimeValue is not ISortParamsInputInfo info)
            {
                throw new global::System.ArgumentException(
                    "runtimeValue");
            }

            var fields = new global::System.Collections.Generic.List<
                global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (info.IsFieldSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "field", FormatField(entity.Field)));
            }
            if (info.IsSortOrderSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "sortOrder", FormatSortOrder(entity.SortOrder)));
            }
            return fields;
        }

        private object FormatField(global::System.String input)
        {
            if (input is null)
            {
                throw new global::System.ArgumentNullException(
                    nameof(input));
            }
            return _stringFormatter.Format(input);
        }

        private object FormatSortOrder(global::Quanero.Strawberry.GraphClient.SortOrder input)
        {
            return _sortOrderFormatter.Format(input);
        }

    }
}
