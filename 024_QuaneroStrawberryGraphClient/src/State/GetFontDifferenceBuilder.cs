using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// A builder for <see cref="GetFontDifferenceResult"/>.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetFontDifferenceBuilder : global::StrawberryShake.OperationResultBuilder<IGetFontDifferenceResult>
    {
        private readonly ILeafValueParser<string, string> _stringParser;

        /// <summary>
        /// A builder for <see cref="GetFontDifferenceResult"/>.
        /// </summary>
        public GetFontDifferenceBuilder(global::StrawberryShake.IOperationResultDataFactory<IGetFontDifferenceResult> resultDataFactory, global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException("resultDataFactory");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new global::System.ArgumentException("No serializer for type `String` found.");
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<IGetFontDifferenceResult> ResultDataFactory
        {
            get;
        }

        /// <summary>
        /// Builds the operation result data.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(JsonElement obj)
        {
            return new GetFontDifferenceResultInfo(Deserialize_NonNullableIGetFontDifference_FontDifferenceNonNullableArray(obj.GetPropertyOrNull("FontDifference")));
        }
        private global::System.Collections.Generic.IReadOnlyList<FontDifferencePairData> Deserialize_NonNullableIGetFontDifference_FontDifferenceNonNullableArray(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            global::System.Collections.Generic.List<FontDifferencePairData> list0 = new global::System.Collections.Generic.List<FontDifferencePairData>();
            foreach (JsonElement element1 in obj.Value.EnumerateArray())
            {
                list0.Add(Deserialize_NonNullableIGetFontDifference_FontDifference(element1));
            }

            return list0;
        }
        private FontDifferencePairData Deserialize_NonNullableIGetFontDifference_FontDifference(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            string typeName = (obj.Value.ValueKind == JsonValueKind.Null
                ? throw new global::System.ArgumentNullException()
                : obj.Value.GetProperty("__typename").GetString())!;

            switch (typeName)
            {
                case "FontDifferencePair":
                    return new FontDifferencePairData(__typename: typeName, severity: Deserialize_String(obj.GetPropertyOrNull("severity")), fromMd5: Deserialize_NonNullableString(obj.GetPropertyOrNull("fromMd5")), toMd5: Deserialize_NonNullableString(obj.GetPropertyOrNull("toMd5")), changes: Deserialize_NonNullableIGetFontDifference_FontDifference_ChangesNonNullableArray(obj.GetPropertyOrNull("changes")));
                default:
                    throw new NotSupportedException();
            }
        }

        private string? Deserialize_String(JsonElement? obj)
        {
            return obj == null || obj.Value.ValueKind == JsonValueKind.Null ? null : _stringParser.Parse(obj.Value.GetString()!);
        }

        private string Deserialize_NonNullableString(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            return obj.Value.ValueKind == JsonValueKind.Null ? throw new global::System.ArgumentNullException() : _stringParser.Parse(obj.Value.GetString()!);
        }

        private global::System.Collections.Generic.IReadOnlyList<FontDifferenceChangeItemData> Deserialize_NonNullableIGetFontDifference_FontDifference_ChangesNonNullableArray(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            global::System.Collections.Generic.List<FontDifferenceChangeItemData> list2 = new global::System.Collections.Generic.List<FontDifferenceChangeItemData>();
            foreach (JsonElement element3 in obj.Value.EnumerateArray())
            {
                list2.Add(Deserialize_NonNullableIGetFontDifference_FontDifference_Changes(element3));
            }

            return list2;
        }
        private FontDifferenceChangeItemData Deserialize_NonNullableIGetFontDifference_FontDifference_Changes(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            string typeName = (obj.Value.ValueKind == JsonValueKind.Null
                ? throw new global::System.ArgumentNullException()
                : obj.Value.GetProperty("__typename").GetString())!;

            switch (typeName)
            {
                case "FontDifferenceChangeItem":
                    return new FontDifferenceChangeItemData(__typename: typeName, changeType: Deserialize_NonNullableString(obj.GetPropertyOrNull("changeType")), category: Deserialize_NonNullableString(obj.GetPropertyOrNull("category")), field: Deserialize_String(obj.GetPropertyOrNull("field")));
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
