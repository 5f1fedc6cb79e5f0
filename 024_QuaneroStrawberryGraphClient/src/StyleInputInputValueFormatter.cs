using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;

using System.Text.Json;
using System.Text.Json.Serialization;

using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class StyleInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter, global::StrawberryShake.Serialization.IInputValueFormatter, global::StrawberryShake.Serialization.ISerializer
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter = null!;

        private global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter = null!;

        private global::StrawberryShake.Serialization.IInputValueFormatter _paginationInputFormatter = null!;

        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter = null!;

        private global::StrawberryShake.Serialization.IInputValueFormatter _variationInputFormatter = null!;

        public global::System.String TypeName => "StyleInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _paginationInputFormatter = serializerResolver.GetInputValueFormatter("PaginationInput");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _variationInputFormatter = serializerResolver.GetInputValueFormatter("VariationInput");
        }

        public global::System.Object? Format(global::System.Object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not global::Quanero.Strawberry.GraphClient.StyleInput inputObject ||
                runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IStyleInputInfo info)
            {
                throw new global::System.ArgumentException(nameof(runtimeValue));
            }

            var inputValueResults = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>>();

            if (info.IsIdSet)
            {
                inputValueResults.Add(new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>("id", FormatId(inputObject.Id)));
            }

            if (info.IsMatchVariationSet)
            {
                inputValueResults.Add(new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>("matchVariation", FormatMatchVariation(inputObject.MatchVariation)));
            }

            if (info.IsOnlyDefaultSet)
            {
                inputValueResults.Add(new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>("onlyDefault", FormatOnlyDefault(inputObject.OnlyDefault)));
            }

            if (info.IsPaginationSet)
            {
                inputValueResults.Add(new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>("pagination", FormatPagination(inputObject.Pagination)));
            }

            if (info.IsStyleIdsSet)
            {
                inputValueResults.Add(new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>("styleIds", FormatStyleIds(inputObject.StyleIds)));
            }

            if (info.IsVariationsSet)
            {
                inputValueResults.Add(new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Object?>("variations", FormatVariations(inputObject.Variations)));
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

        private global::System.Object? FormatMatchVariation(global::System.Nullable<global::System.Boolean> input)
        {
            if (input is null)
            {
                return input;
            }

            return _booleanFormatter.Format(input);
        }

        private global::System.Object? FormatOnlyDefault(global::System.Nullable<global::System.Boolean> input)
        {
            if (input is null)
            {
                return input;
            }

            return _booleanFormatter.Format(input);
        }

        private global::System.Object? FormatPagination(global::Quanero.Strawberry.GraphClient.PaginationInput? input)
        {
            if (input is null)
            {
                return input;
            }

            return _paginationInputFormatter.Format(input);
        }

        private global::System.Object? FormatStyleIds(global::System.Collections.Generic.IReadOnlyList<global::System.String>? input)
        {
            if (input is null)
            {
                return input;
            }

            var inputList = new global::System.Collections.Generic.List<global::System.Object?>();

            foreach (var input_elm in input)
            {
                if (input_elm is null)
                {
                    throw new global::System.ArgumentNullException(nameof(input_elm));
                }
                inputList.Add(_stringFormatter.Format(input_elm));
            }

            return inputList;
        }

        private global::System.Object? FormatVariations(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.VariationInput>? input)
        {
            if (input is null)
            {
                return input;
            }

            var inputList = new global::System.Collections.Generic.List<global::System.Object?>();

            foreach (var input_elm in input)
            {
                if (input_elm is null)
                {
                    throw new global::System.ArgumentNullException(nameof(input_elm));
                }
                inputList.Add(_variationInputFormatter.Format(input_elm));
            }

            return inputList;
        }
    }
}
