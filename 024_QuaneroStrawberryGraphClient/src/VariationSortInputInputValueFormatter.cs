using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using StrawberryShake;
using StrawberryShake.Serialization;
using Quanero.Strawberry.GraphClient;
using Quanero.Strawberry.GraphClient.State;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class VariationSortInputInputValueFormatter
        : IInputObjectFormatter
    {
        private IInputValueFormatter _variationSortFieldFormatter;
        private IInputValueFormatter _sortOrderFormatter;

        /// <inheritdoc />
        public string TypeName => "VariationSortInput";

        /// <inheritdoc />
        public void Initialize(ISerializerResolver serializerResolver)
        {
            _variationSortFieldFormatter
                = serializerResolver.GetInputValueFormatter(
                    "VariationSortField");
            _sortOrderFormatter
                = serializerResolver.GetInputValueFormatter(
                    "SortOrder");
        }

        /// <inheritdoc />
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not VariationSortInput original ||
                runtimeValue is not IVariationSortInputInfo inputInfo)
            {
                throw new ArgumentException("runtimeValue");
            }

            var result = new List<KeyValuePair<string, object?>>();

            if (inputInfo.IsFieldSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "field",
                    FormatField(original.Field)));
            }

            if (inputInfo.IsOrderSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "order",
                    FormatOrder(original.Order)));
            }

            return result;
        }

        /// <summary>
        /// VariationSortField!
        /// </summary>
        private object? FormatField(Quanero.Strawberry.GraphClient.VariationSortField input)
        {
            return _variationSortFieldFormatter.Format((object)input);
        }

        /// <summary>
        /// SortOrder!
        /// </summary>
        private object? FormatOrder(Quanero.Strawberry.GraphClient.SortOrder input)
        {
            return _sortOrderFormatter.Format((object)input);
        }
    }
}
