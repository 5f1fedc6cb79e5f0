using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetFontBridgeDownloadUrlsBuilder
        : global::StrawberryShake.OperationResultBuilder<IGetFontBridgeDownloadUrlsResult>
    {
        private global::StrawberryShake.Serialization.ILeafValueParser<int, int> _intParser;
        private global::StrawberryShake.Serialization.ILeafValueParser<string, string> _stringParser;
        private global::StrawberryShake.Serialization.ILeafValueParser<bool, bool> _booleanParser;
        private global::StrawberryShake.Serialization.ILeafValueParser<string, global::System.Uri> _uRLParser;
        public GetFontBridgeDownloadUrlsBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver) : base()
        {
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new System.ArgumentException("No serializer for type `Int` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new System.ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new System.ArgumentException("No serializer for type `Boolean` found.");
            _uRLParser = serializerResolver.GetLeafValueParser<string, global::System.Uri>("URL") ?? throw new System.ArgumentException("No serializer for type `URL` found.");
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult> ResultDataFactory
        {
            get;
        }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(JsonElement obj)
        {
            return new global::Quanero.Strawberry.GraphClient.State.GetFontBridgeDownloadUrlsResultInfo(Deserialize_NonNullableIGetFontBridgeDownloadUrls_GetSyncedVariations(obj.GetPropertyOrNull("getSyncedVariations")));
        }

        private global::Quanero.Strawberry.GraphClient.State.VariationCursorConnectionData Deserialize_NonNullableIGetFontBridgeDownloadUrls_GetSyncedVariations(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename_1765171127;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            typename_1765171127 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_1765171127?.Equals("VariationCursorConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.VariationCursorConnectionData(
                    __typename: typename_1765171127,
                    nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")),
                    pageInfo: Deserialize_NonNullableIGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo(obj.GetPropertyOrNull("pageInfo")),
                    totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")));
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

            string typename_1911320776;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            typename_1911320776 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_1911320776?.Equals("ImportedDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData(
                    __typename: typename_1911320776,
                    md5: Deserialize_String(obj.GetPropertyOrNull("md5")))
                    {
                    };
            }

            if (typename_1911320776?.Equals("ImportedWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData(
                    __typename: typename_1911320776,
                    md5: Deserialize_String(obj.GetPropertyOrNull("md5")));
            }

            if (typename_1911320776?.Equals("InventoryDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData(
                    __typename: typename_1911320776,
                    md5: Deserialize_String(obj.GetPropertyOrNull("md5")),
                    signedUrl: Deserialize_Uri(obj.GetPropertyOrNull("signedUrl")))
                    {
                    };
            }

            if (typename_1911320776?.Equals("InventoryWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData(
                    __typename: typename_1911320776,
                    md5: Deserialize_String(obj.GetPropertyOrNull("md5")))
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

        private global::System.Uri Deserialize_Uri(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            global::System.Uri result = _uRLParser.Parse(((JsonElement)obj).GetString());
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.State.PaginationCursorResponseData Deserialize_NonNullableIGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename_110515864;
            if (((JsonElement)obj).ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            typename_110515864 = ((JsonElement)obj).GetProperty("__typename").GetString();
            if (typename_110515864?.Equals("PaginationCursorResponse", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.PaginationCursorResponseData(
                    __typename: typename_110515864,
                    hasNextPage: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasNextPage")),
                    endCursor: Deserialize_String(obj.GetPropertyOrNull("endCursor")));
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
    }
}
