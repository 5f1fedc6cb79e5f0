using StrawberryShake.Json;

namespace Quanero.Strawberry.GraphClient.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetUserFontListBuilder
        : StrawberryShake.OperationResultBuilder<IGetUserFontListResult>
    {
        private readonly StrawberryShake.Serialization.ILeafValueParser<string, FacetType>
            _facetTypeParser;
        private readonly StrawberryShake.Serialization.ILeafValueParser<string, SortOrder>
            _sortOrderParser;
        private readonly StrawberryShake.Serialization.ILeafValueParser<string, System.Guid>
            _uUIDParser;
        private readonly StrawberryShake.Serialization.ILeafValueParser<bool, bool>
            _booleanParser;
        private readonly StrawberryShake.Serialization.ILeafValueParser<string, string>
            _stringParser;
        private readonly StrawberryShake.Serialization.ILeafValueParser<int, int>
            _intParser;
        private readonly StrawberryShake.Serialization.ILeafValueParser<string, string>
            _iDParser;

        public GetUserFontListBuilder(
            StrawberryShake.IOperationResultDataFactory<
                IGetUserFontListResult> resultDataFactory,
            StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ??
                throw new System.ArgumentNullException(nameof(resultDataFactory));

            _facetTypeParser = serializerResolver.GetLeafValueParser<string, FacetType>("FacetType") ??
                throw new System.ArgumentException("No serializer for type `FacetType` found.");
            _sortOrderParser = serializerResolver.GetLeafValueParser<string, SortOrder>("SortOrder") ??
                throw new System.ArgumentException("No serializer for type `SortOrder` found.");
            _uUIDParser = serializerResolver.GetLeafValueParser<string, System.Guid>("UUID") ??
                throw new System.ArgumentException("No serializer for type `UUID` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ??
                throw new System.ArgumentException("No serializer for type `Boolean` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ??
                throw new System.ArgumentException("No serializer for type `String` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ??
                throw new System.ArgumentException("No serializer for type `Int` found.");
            _iDParser = serializerResolver.GetLeafValueParser<string, string>("ID") ??
                throw new System.ArgumentException("No serializer for type `ID` found.");
        }

        protected override StrawberryShake.IOperationResultDataFactory<IGetUserFontListResult> ResultDataFactory { get; }

        protected override StrawberryShake.IOperationResultDataInfo BuildData(
            System.Text.Json.JsonElement obj)
        {
            return new GetUserFontListResultInfo(
                Deserialize_IGetUserFontList_GetStylesOfAllFontLists(
                    obj.GetPropertyOrNull("getStylesOfAllFontLists")));
        }

        private getStylesOfAllFontListsResponseData? Deserialize_IGetUserFontList_GetStylesOfAllFontLists(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("getStylesOfAllFontListsResponse", System.StringComparison.Ordinal) == true)
            {
                return new getStylesOfAllFontListsResponseData(
                    __typename: typename,
                    styles: Deserialize_IGetUserFontList_GetStylesOfAllFontLists_Styles(
                        obj.GetPropertyOrNull("styles")));
            }

            throw new System.NotSupportedException();
        }

        private StyleConnectionData? Deserialize_IGetUserFontList_GetStylesOfAllFontLists_Styles(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("StyleConnection", System.StringComparison.Ordinal) == true)
            {
                return new StyleConnectionData(
                    __typename: typename,
                    totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
                    nodes: Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes")),
                    pageInfo: Deserialize_NonNullableIGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo(
                        obj.GetPropertyOrNull("pageInfo")));
            }

            throw new System.NotSupportedException();
        }

        private int Deserialize_NonNullableInt32(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }

        private System.Collections.Generic.IReadOnlyList<IStyleData>? Deserialize_IStyleDataNonNullableArray(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<IStyleData>();

            foreach(var item in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_NonNullableIStyleData(item));
            }

            return list;
        }

        private IStyleData Deserialize_NonNullableIStyleData(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("ImportedStyle", System.StringComparison.Ordinal) == true)
            {
                return new ImportedStyleData(
                    __typename: typename,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    variations: Deserialize_IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations(
                        obj.GetPropertyOrNull("variations")));
            }

            if (typename?.Equals("InventoryStyle", System.StringComparison.Ordinal) == true)
            {
                return new InventoryStyleData(
                    __typename: typename,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    variations: Deserialize_IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations(
                        obj.GetPropertyOrNull("variations")));
            }

            throw new System.NotSupportedException();
        }

        private string Deserialize_NonNullableString(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            return _stringParser.Parse(obj.Value.GetString());
        }

        private VariationConnectionData? Deserialize_IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("VariationConnection", System.StringComparison.Ordinal) == true)
            {
                return new VariationConnectionData(
                    __typename: typename,
                    nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
            }

            throw new System.NotSupportedException();
        }

        private System.Collections.Generic.IReadOnlyList<IVariationData>? Deserialize_IVariationDataNonNullableArray(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<IVariationData>();

            foreach(var item in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_NonNullableIVariationData(item));
            }

            return list;
        }

        private IVariationData Deserialize_NonNullableIVariationData(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("ImportedDesktopVariation", System.StringComparison.Ordinal) == true)
            {
                return new ImportedDesktopVariationData(
                    __typename: typename,
                    md5: Deserialize_String(obj.GetPropertyOrNull("md5")),
                    psName: Deserialize_String(obj.GetPropertyOrNull("psName")));
            }

            if (typename?.Equals("ImportedWebVariation", System.StringComparison.Ordinal) == true)
            {
                return new ImportedWebVariationData(
                    __typename: typename);
            }

            if (typename?.Equals("InventoryDesktopVariation", System.StringComparison.Ordinal) == true)
            {
                return new InventoryDesktopVariationData(
                    __typename: typename,
                    md5: Deserialize_String(obj.GetPropertyOrNull("md5")),
                    psName: Deserialize_String(obj.GetPropertyOrNull("psName")));
            }

            if (typename?.Equals("InventoryWebVariation", System.StringComparison.Ordinal) == true)
            {
                return new InventoryWebVariationData(
                    __typename: typename);
            }

            throw new System.NotSupportedException();
        }

        private string? Deserialize_String(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            return _stringParser.Parse(obj.Value.GetString());
        }

        private PageInfoData Deserialize_NonNullableIGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("PageInfo", System.StringComparison.Ordinal) == true)
            {
                return new PageInfoData(
                    __typename: typename,
                    pageNum: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageNum")),
                    pageSize: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageSize")),
                    hasNextPage: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasNextPage")));
            }

            throw new System.NotSupportedException();
        }

        private bool Deserialize_NonNullableBoolean(
            System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if(obj.Value.ValueKind == System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            return _booleanParser.Parse(obj.Value.GetBoolean());
        }
    }
}
