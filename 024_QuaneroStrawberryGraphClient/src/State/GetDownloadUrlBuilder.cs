/*
 * Converts the JSON data object of a download-URL query response into a GetDownloadUrlResultInfo.
 * BuildData reads the getSyncedVariations and getDownloadUrl properties and passes each to its own
 * reader. The variations path goes from the connection object to its nodes array and then to each
 * node. For each node it picks a concrete variation data class by the node's __typename and fills
 * md5 and signedUrl through the string and URL leaf parsers. The constructor resolves those
 * parsers once and every later call reuses them, so a resolver that lacks any of the five named
 * scalar types fails construction instead of a later parse.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrlBuilder
        : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult>
    {
        /// <summary>
        /// Scalar parsers keyed by GraphQL type name; each is set once in the constructor and only
        /// read afterwards by the Deserialize_* helpers.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, string> _iDParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, string> _stringParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<bool, bool> _booleanParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<int, int> _intParser;
        /// <summary>
        /// Maps the wire string of a URL scalar to System.Uri, which is why signedUrl reaches the
        /// variation data as a Uri rather than as text.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, global::System.Uri> _uRLParser;

        /// <summary>
        /// Fails fast: a null factory throws ArgumentNullException, and a resolver returning null
        /// for ID, String, Boolean, Int or URL throws ArgumentException naming that type; lookups
        /// run in that order, so the first missing scalar is the one reported.
        /// </summary>
        public GetDownloadUrlBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _iDParser = serializerResolver
                    .GetLeafValueParser<string, string>("ID") ??
                throw new global::System.ArgumentException("No serializer for type `ID` found.");
            _stringParser = serializerResolver
                    .GetLeafValueParser<string, string>("String") ??
                throw new global::System.ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver
                    .GetLeafValueParser<bool, bool>("Boolean") ??
                throw new global::System.ArgumentException("No serializer for type `Boolean` found.");
            _intParser = serializerResolver
                    .GetLeafValueParser<int, int>("Int") ??
                throw new global::System.ArgumentException("No serializer for type `Int` found.");
            _uRLParser = serializerResolver
                    .GetLeafValueParser<string, global::System.Uri>("URL") ??
                throw new global::System.ArgumentException("No serializer for type `URL` found.");
        }

        /// <summary>
        /// Set once in the constructor and exposed to the base builder through this override.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult> ResultDataFactory { get; }

        /// <summary>
        /// obj is the response's data object; both root fields are fetched with GetPropertyOrNull,
        /// so an absent field reaches its reader as null instead of failing here.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            return new global::Quanero.Strawberry.GraphClient.State.GetDownloadUrlResultInfo(
                Deserialize_IGetDownloadUrl_GetSyncedVariations(
                    obj.GetPropertyOrNull("getSyncedVariations")),
                Deserialize_IGetDownloadUrl_GetDownloadUrl(
                    obj.GetPropertyOrNull("getDownloadUrl")));
        }

        /// <summary>
        /// Optional field: a missing element and a JSON null both yield null, so a response without
        /// getSyncedVariations still builds a result info.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? Deserialize_IGetDownloadUrl_GetSyncedVariations(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            string? typename;

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            // GetProperty throws KeyNotFoundException when __typename is absent, so every non-null
            // object must carry it.
            typename = obj.Value.GetProperty("__typename").GetString();

            // Ordinal comparison means only the exact spelling matches; any other type name,
            // including a different casing, falls through to NotSupportedException.
            if (typename?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionData(
                    __typename: typename,
                    nodes: Deserialize_IVariationDataNonNullableArray(
                        obj.GetPropertyOrNull("nodes")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// A missing or null nodes value gives null, while an empty JSON array gives an empty list.
        /// Elements keep their JSON order. Because each element goes through the non-nullable node
        /// reader, one null entry such as the second in [{...}, null] throws ArgumentNullException
        /// and discards the whole list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? Deserialize_IVariationDataNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IVariationData>();

            foreach (var element in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_NonNullableIVariationData(element));
            }

            return list;
        }

        /// <summary>
        /// The four accepted type names each map to their own data class, and all four take the
        /// same md5 and signedUrl fields. A null node throws ArgumentNullException and an unlisted
        /// type name throws NotSupportedException.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.IVariationData Deserialize_NonNullableIVariationData(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            string? typename;

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("InventoryDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                // Example: {"__typename":"InventoryDesktopVariation","md5":null} yields md5 null
                // and signedUrl null, since signedUrl is absent and both readers map absence to
                // null.
                return new global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData(
                    __typename: typename,
                    md5: Deserialize_String(
                        obj.GetPropertyOrNull("md5")),
                    signedUrl: Deserialize_URL(
                        obj.GetPropertyOrNull("signedUrl")));
            }

            if (typename?.Equals("InventoryWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData(
                    __typename: typename,
                    md5: Deserialize_String(
                        obj.GetPropertyOrNull("md5")),
                    signedUrl: Deserialize_URL(
                        obj.GetPropertyOrNull("signedUrl")));
            }

            if (typename?.Equals("ImportedDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData(
                    __typename: typename,
                    md5: Deserialize_String(
                        obj.GetPropertyOrNull("md5")),
                    signedUrl: Deserialize_URL(
                        obj.GetPropertyOrNull("signedUrl")));
            }

            if (typename?.Equals("ImportedWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData(
                    __typename: typename,
                    md5: Deserialize_String(
                        obj.GetPropertyOrNull("md5")),
                    signedUrl: Deserialize_URL(
                        obj.GetPropertyOrNull("signedUrl")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Strict counterpart of Deserialize_String: absence or JSON null throws
        /// ArgumentNullException instead of returning null.
        /// </summary>
        private string Deserialize_NonNullableString(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // GetString throws InvalidOperationException when the element is not a JSON string,
            // for example a number.
            return _stringParser.Parse(obj.Value.GetString());
        }

        private string? Deserialize_String(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            return _stringParser.Parse(obj.Value.GetString());
        }

        /// <summary>
        /// Uses the same null rules as Deserialize_String, then hands the text to the URL parser,
        /// so turning text into a Uri, including any handling of malformed text, is left to that
        /// parser.
        /// </summary>
        private global::System.Uri? Deserialize_URL(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            return _uRLParser.Parse(obj.Value.GetString());
        }
    }
}
