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
    public class VariationFilterInputInputValueFormatter
        : IInputObjectFormatter
    {
        private IInputValueFormatter _stringFormatter;

        /// <inheritdoc />
        public string TypeName => "VariationFilterInput";

        /// <inheritdoc />
        public void Initialize(ISerializerResolver serializerResolver)
        {
            _stringFormatter
                = serializerResolver.GetInputValueFormatter(
                    "String");
        }

        /// <inheritdoc />
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not VariationFilterInput original ||
                runtimeValue is not IVariationFilterInputInfo inputInfo)
            {
                throw new ArgumentException("runtimeValue");
            }

            var result = new List<KeyValuePair<string, object?>>();

            if (inputInfo.IsMd5sSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "md5s",
                    FormatMd5s(original.Md5s)));
            }

            if (inputInfo.IsSearchSet)
            {
                result.Add(
                    new KeyValuePair<string, object?>(
                    "search",
                    FormatSearch(original.Search)));
            }

            return result;
        }

        /// <summary>
        /// [String!]
        /// </summary>
        private object? FormatMd5s(global::System.Collections.Generic.IReadOnlyList<global::System.String> input)
        {
            if (input is null)
            {
                return input;
            }

            var resultList = new global::System.Collections.Generic.List<object?>();

            foreach (var input_elm in input)
            {
                if (input_elm is null)
                {
                    throw new ArgumentNullException("input_elm");
                }

                resultList.Add((object)_stringFormatter.Format((object)input_elm));
            }

            return resultList;
        }

        /// <summary>
        /// String
        /// </summary>
        private object? FormatSearch(global::System.String input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format((object)input);
        }
    }
}
