using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetFamilyVariationAssetsBuilder
        : global::StrawberryShake.OperationResultBuilder<IGetFamilyVariationAssetsResult>
    {
        private global::StrawberryShake.Serialization.ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.ListType> _listTypeParser;
        private global::StrawberryShake.Serialization.ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.AssetType> _assetTypeParser;
        private global::StrawberryShake.Serialization.ILeafValueParser<bool, bool> _booleanParser;
        private global::StrawberryShake.Serialization.ILeafValueParser<string, string> _stringParser;
        private global::StrawberryShake.Serialization.ILeafValueParser<string, string> _iDParser;
        private global::StrawberryShake.Serialization.ILeafValueParser<int, int> _intParser;
        public GetFamilyVariationAssetsBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver) : base()
        {
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _listTypeParser = serializerResolver.GetLeafValueParser<string, global::Quanero.Strawberry.GraphClient.ListType>("ListType") ?? throw new System.ArgumentException("No serializer for type `ListType` found.");
            _assetTypeParser = serializerResolver.GetLeafValueParser<string, global::Quanero.Strawberry.GraphClient.AssetType>("AssetType") ?? throw new System.ArgumentException("No serializer for type `AssetType` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new System.ArgumentException("No serializer for type `Boolean` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new System.ArgumentException("No serializer for type `String` found.");
            _iDParser = serializerResolver.GetLeafValueParser<string, string>("ID") ?? throw new System.ArgumentException("No serializer for type `ID` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new System.ArgumentException("No serializer for type `Int` found.");
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult> ResultDataFactory
        {
            get;
        }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(JsonElement obj)
        {
            return new global::Quanero.Strawberry.GraphClient.State.GetFamilyVariationAssetsResultInfo(Deserialize_NonNullableIGetFamilyVariationAssets_GetFamilies(obj.GetPropertyOrNull("getFamilies")));
        }

        private global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData Deserialize_NonNullableIGetFamilyVariationAssets_GetFamilies(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename_703870789;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            typename_703870789 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_703870789?.Equals("FamilyConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData(
                    __typename: typename_703870789,
                    totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
                    pageInfo: Deserialize_NonNullableIGetFamilyVariationAssets_GetFamilies_PageInfo(obj.GetPropertyOrNull("pageInfo")),
                    nodes: Deserialize_IFamilyDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
            }

            throw new global::System.NotSupportedException();
        }

        private int Deserialize_NonNullableInt32(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            int result = _intParser.Parse(((JsonElement)obj).GetInt32());
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.State.PageInfoData Deserialize_NonNullableIGetFamilyVariationAssets_GetFamilies_PageInfo(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename_1804465310;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            typename_1804465310 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_1804465310?.Equals("PageInfo", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.PageInfoData(
                    __typename: typename_1804465310,
                    pageNum: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageNum")),
                    pageSize: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageSize")),
                    hasNextPage: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasNextPage")));
            }

            throw new global::System.NotSupportedException();
        }

        private bool Deserialize_NonNullableBoolean(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            bool result = _booleanParser.Parse(((JsonElement)obj).GetBoolean());
            return result;
        }

        private string Deserialize_NonNullableString(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            string result = _stringParser.Parse(((JsonElement)obj).GetString());
            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData> Deserialize_IFamilyDataNonNullableArray(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            var result = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IFamilyData>();

            foreach (JsonElement element in ((JsonElement)obj).EnumerateArray())
            {
                result.Add(Deserialize_NonNullableIFamilyData(element));
            }

            return result;
        }

        private global::Quanero.Strawberry.GraphClient.State.IFamilyData Deserialize_NonNullableIFamilyData(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename_327732831;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            typename_327732831 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_327732831?.Equals("ImportedFamily", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData(
                    __typename: typename_327732831,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    styles: Deserialize_IGetFamilyVariationAssets_GetFamilies_Nodes_Styles(obj.GetPropertyOrNull("styles")))
                    {
                    };
            }

            if (typename_327732831?.Equals("InventoryFamily", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData(
                    __typename: typename_327732831,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    styles: Deserialize_IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1(obj.GetPropertyOrNull("styles")))
                    {
                    };
            }

            throw new global::System.NotSupportedException();
        }

        private global::Quanero.Strawberry.GraphClient.State.StyleConnectionData Deserialize_IGetFamilyVariationAssets_GetFamilies_Nodes_Styles(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            string typename_877190542;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            typename_877190542 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_877190542?.Equals("StyleConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.StyleConnectionData(
                    __typename: typename_877190542,
                    totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
                    nodes: Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
            }

            throw new global::System.NotSupportedException();
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData> Deserialize_IStyleDataNonNullableArray(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            var result = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IStyleData>();

            foreach (JsonElement element in ((JsonElement)obj).EnumerateArray())
            {
                result.Add(Deserialize_NonNullableIStyleData(element));
            }

            return result;
        }

        private global::Quanero.Strawberry.GraphClient.State.IStyleData Deserialize_NonNullableIStyleData(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename_590459373;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            typename_590459373 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_590459373?.Equals("ImportedStyle", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedStyleData(
                    __typename: typename_590459373,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    variations: Deserialize_IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations(obj.GetPropertyOrNull("variations")))
                    {
                    };
            }

            if (typename_590459373?.Equals("InventoryStyle", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.InventoryStyleData(
                    __typename: typename_590459373);
            }

            throw new global::System.NotSupportedException();
        }

        private global::Quanero.Strawberry.GraphClient.State.VariationConnectionData Deserialize_IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            string typename_139451641;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            typename_139451641 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_139451641?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionData(
                    __typename: typename_139451641,
                    totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
                    nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
            }

            throw new global::System.NotSupportedException();
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> Deserialize_IVariationDataNonNullableArray(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            var result = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IVariationData>();

            foreach (JsonElement element in ((JsonElement)obj).EnumerateArray())
            {
                result.Add(Deserialize_NonNullableIVariationData(element));
            }

            return result;
        }

        private global::Quanero.Strawberry.GraphClient.State.IVariationData Deserialize_NonNullableIVariationData(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename_235972246;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            typename_235972246 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_235972246?.Equals("ImportedDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData(
                    __typename: typename_235972246,
                    md5: Deserialize_String(obj.GetPropertyOrNull("md5")),
                    psName: Deserialize_String(obj.GetPropertyOrNull("psName")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    assets: Deserialize_IAssetDataNonNullableArray(obj.GetPropertyOrNull("assets")))
                    {
                    };
            }

            if (typename_235972246?.Equals("ImportedWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData(
                    __typename: typename_235972246);
            }

            if (typename_235972246?.Equals("InventoryDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData(
                    __typename: typename_235972246)
                    {
                    };
            }

            if (typename_235972246?.Equals("InventoryWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData(
                    __typename: typename_235972246)
                    {
                    };
            }

            throw new global::System.NotSupportedException();
        }

        private string Deserialize_String(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            string result = _stringParser.Parse(((JsonElement)obj).GetString());
            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IAssetData> Deserialize_IAssetDataNonNullableArray(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            var result = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IAssetData>();

            foreach (JsonElement element in ((JsonElement)obj).EnumerateArray())
            {
                result.Add(Deserialize_NonNullableIAssetData(element));
            }

            return result;
        }

        private global::Quanero.Strawberry.GraphClient.State.IAssetData Deserialize_NonNullableIAssetData(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename_1085267267;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            typename_1085267267 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_1085267267?.Equals("Folder", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.FolderData(
                    __typename: typename_1085267267,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    accessIds: Deserialize_Int32NonNullableArray(obj.GetPropertyOrNull("accessIds")),
                    assetType: Deserialize_NonNullableAssetType(obj.GetPropertyOrNull("assetType")));
            }

            if (typename_1085267267?.Equals("FontList", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.FontListData(
                    __typename: typename_1085267267,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    accessIds: Deserialize_Int32NonNullableArray(obj.GetPropertyOrNull("accessIds")),
                    assetType: Deserialize_NonNullableAssetType(obj.GetPropertyOrNull("assetType")));
            }

            if (typename_1085267267?.Equals("FontProject", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.FontProjectData(
                    __typename: typename_1085267267,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    accessIds: Deserialize_Int32NonNullableArray(obj.GetPropertyOrNull("accessIds")),
                    assetType: Deserialize_NonNullableAssetType(obj.GetPropertyOrNull("assetType")))
                    {
                    };
            }

            if (typename_1085267267?.Equals("WebProject", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.WebProjectData(
                    __typename: typename_1085267267,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    accessIds: Deserialize_Int32NonNullableArray(obj.GetPropertyOrNull("accessIds")),
                    assetType: Deserialize_NonNullableAssetType(obj.GetPropertyOrNull("assetType")));
            }

            throw new global::System.NotSupportedException();
        }

        private global::System.Collections.Generic.IReadOnlyList<int> Deserialize_Int32NonNullableArray(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            var result = new global::System.Collections.Generic.List<int>();

            foreach (JsonElement element in ((JsonElement)obj).EnumerateArray())
            {
                result.Add(Deserialize_NonNullableInt32(element));
            }

            return result;
        }

        private global::Quanero.Strawberry.GraphClient.AssetType Deserialize_NonNullableAssetType(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            global::Quanero.Strawberry.GraphClient.AssetType result = _assetTypeParser.Parse(((JsonElement)obj).GetString());
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.State.StyleConnectionData Deserialize_IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            string typename_308302329;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            typename_308302329 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_308302329?.Equals("StyleConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.StyleConnectionData(
                    __typename: typename_308302329,
                    totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
                    nodes: Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
            }

            throw new global::System.NotSupportedException();
        }

        private global::Quanero.Strawberry.GraphClient.State.VariationConnectionData Deserialize_IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_1(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            string typename_53031105;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            typename_53031105 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_53031105?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionData(
                    __typename: typename_53031105,
                    totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
                    nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
            }

            throw new global::System.NotSupportedException();
        }
    }
}
