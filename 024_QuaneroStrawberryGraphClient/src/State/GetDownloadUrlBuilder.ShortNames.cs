using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetDownloadUrlBuilder
        : OperationResultBuilder<IGetDownloadUrlResult>
    {
        private readonly ILeafValueParser<string, string> _iDParser;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;
        private readonly ILeafValueParser<int, int> _intParser;
        private readonly ILeafValueParser<string, Uri> _uRLParser;

        public GetDownloadUrlBuilder(
            IOperationResultDataFactory<IGetDownloadUrlResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ??
                throw new ArgumentNullException(nameof(resultDataFactory));
            _iDParser = serializerResolver.GetLeafValueParser<string, string>("ID") ??
                throw new ArgumentException("No serializer for type `ID` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ??
                throw new ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ??
                throw new ArgumentException("No serializer for type `Boolean` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ??
                throw new ArgumentException("No serializer for type `Int` found.");
            _uRLParser = serializerResolver.GetLeafValueParser<string, Uri>("URL") ??
                throw new ArgumentException("No serializer for type `URL` found.");
        }

        protected override IOperationResultDataFactory<IGetDownloadUrlResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            return new GetDownloadUrlResultInfo
            (
                Deserialize_IGetDownloadUrl_GetSyncedVariations(obj
                    .GetPropertyOrNull("getSyncedVariations"))
            );
        }

        private VariationConnectionData? Deserialize_IGetDownloadUrl_GetSyncedVariations(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("VariationConnection", StringComparison.Ordinal) ?? false)
            {
                return new VariationConnectionData
                (
                    __typename: typename!,
                    nodes: Deserialize_IVariationDataNonNullableArray(obj
                        .GetPropertyOrNull("nodes"))
                );
            }

            throw new NotSupportedException();
        }

        private IReadOnlyList<IVariationData>? Deserialize_IVariationDataNonNullableArray(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var list_1 = new List<IVariationData>();

            foreach (JsonElement item_1 in obj.Value.EnumerateArray())
            {
                list_1.Add(Deserialize_NonNullableIVariationData(item_1)!);
            }

            return list_1;
        }

        private IVariationData? Deserialize_NonNullableIVariationData(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("InventoryDesktopVariation", StringComparison.Ordinal) ?? false)
            {
                return new InventoryDesktopVariationData
                (
                    __typename: typename!,
                    md5: Deserialize_String(obj
                        .GetPropertyOrNull("md5")),
                    signedUrl: Deserialize_Uri(obj
                        .GetPropertyOrNull("signedUrl"))
                );
            }

            if (typename?.Equals("InventoryWebVariation", StringComparison.Ordinal) ?? false)
            {
                return new InventoryWebVariationData
                (
                    __typename: typename!,
                    md5: Deserialize_String(obj
                        .GetPropertyOrNull("md5")),
                    signedUrl: Deserialize_Uri(obj
                        .GetPropertyOrNull("signedUrl"))
                );
            }

            if (typename?.Equals("ImportedDesktopVariation", StringComparison.Ordinal) ?? false)
            {
                return new ImportedDesktopVariationData
                (
                    __typename: typename!,
                    md5: Deserialize_String(obj
                        .GetPropertyOrNull("md5")),
                    signedUrl: Deserialize_Uri(obj
                        .GetPropertyOrNull("signedUrl"))
                );
            }

            if (typename?.Equals("ImportedWebVariation", StringComparison.Ordinal) ?? false)
            {
                return new ImportedWebVariationData
                (
                    __typename: typename!,
                    md5: Deserialize_String(obj
                        .GetPropertyOrNull("md5")),
                    signedUrl: Deserialize_Uri(obj
                        .GetPropertyOrNull("signedUrl"))
                );
            }

            throw new NotSupportedException();
        }

        private string Deserialize_NonNullableString(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _stringParser.Parse(obj.Value.GetString())!;
        }

        private string? Deserialize_String(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _stringParser.Parse(obj.Value.GetString());
        }

        private Uri? Deserialize_Uri(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _uRLParser.Parse(obj.Value.GetString());
        }
    }
}
