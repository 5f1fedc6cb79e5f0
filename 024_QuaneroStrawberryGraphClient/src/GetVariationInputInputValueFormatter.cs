using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;
using Quanero.Strawberry.GraphClient;
using Quanero.Strawberry.GraphClient.State;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetVariationInputInputValueFormatter
        : IInputObjectFormatter
    {
        private IInputValueFormatter _variationFilterInputFormatter;
        private IInputValueFormatter _paginationInputFormatter;
        private IInputValueFormatter _variationSortInputFormatter;

        /// <inheritdoc />
        public string TypeName => "GetVariationInput";

        /// <inheritdoc />
        public void Initialize(ISerializerResolver serializerResolver)
        {
            _variationFilterInputFormatter
                = serializerResolver.GetInputValueFormatter(
                    "VariationFilterInput");
            _paginationInputFormatter
                = serializerResolver.GetInputValueFormatter(
                    "PaginationInput");
            _variationSortInputFormatter
                = serializerResolver.GetInputValueFormatter(
                    "VariationSortInput");
        }

        /// <inheritdoc />
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not GetVariationInput original ||
                runtimeValue is not IGetVariationInputInfo inputInfo)
            {
                throw new ArgumentException("runtimeValue");
            }

            var result = new List<KeyValuePair<string, object?>>();

            if (inputInfo.IsFilterSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "filter",
                    FormatFilter(original.Filter)));
            }

            if (inputInfo.IsPaginationSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "pagination",
                    FormatPagination(original.Pagination)));
            }

            if (inputInfo.IsSortSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "sort",
                    FormatSort(original.Sort)));
            }

            return result;
        }

        /// <summary>
        /// VariationFilterInput
        /// </summary>
        private object? FormatFilter(
            Quanero.Strawberry.GraphClient.VariationFilterInput input)
        {
            if (input is null)
            {
                return input;
            }

            return _variationFilterInputFormatter.Format((object)input);
        }

        /// <summary>
        /// PaginationInput!
        /// </summary>
        private object? FormatPagination(Quanero.Strawberry.GraphClient.PaginationInput input)
        {
            if (input is null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            return _paginationInputFormatter.Format((object)input);
        }

        /// <summary>
        /// VariationSortInput
        /// </summary>
        private object? FormatSort(Quanero.Strawberry.GraphClient.VariationSortInput input)
        {
            if (input is null)
            {
                return input;
            }

            return _variationSortInputFormatter.Format((object)input);
        }
    }
}
