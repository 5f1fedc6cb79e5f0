/*
 * Converts the JSON data object of a cursor-paged variations query into a
 * GetSyncedVariationsForThinClientWithCursorResultInfo. BuildData passes the
 * getSyncedVariationsWithCursor property down a chain of readers. The connection yields
 * totalCount, a pageInfo block with hasNextPage and an integer after cursor, and a nodes array
 * whose elements become one of four variation data classes chosen by __typename. Each node may
 * also carry a syncStatus object, read into SyncStatusData. The constructor resolves the ID,
 * Boolean, Int and String parsers once and every read reuses them; required fields throw
 * ArgumentNullException when absent or null, while optional ones become null.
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
    public class GetSyncedVariationsForThinClientWithCursorBuilder
        : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorResult>
    {
        /// <summary>
        /// Scalar parsers looked up by GraphQL type name in the constructor; the Int, Boolean and
        /// String parsers back the leaf readers further down.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, string> _iDParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<bool, bool> _booleanParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<int, int> _intParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, string> _stringParser;

        /// <summary>
        /// A null factory throws ArgumentNullException. Parsers are resolved in the order ID,
        /// Boolean, Int, String, and the first one the resolver lacks throws ArgumentException
        /// naming that type.
        /// </summary>
        public GetSyncedVariationsForThinClientWithCursorBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _iDParser = serializerResolver
                    .GetLeafValueParser<string, string>("ID") ??
                throw new global::System.ArgumentException("No serializer for type `ID` found.");
            _booleanParser = serializerResolver
                    .GetLeafValueParser<bool, bool>("Boolean") ??
                throw new global::System.ArgumentException("No serializer for type `Boolean` found.");
            _intParser = serializerResolver
                    .GetLeafValueParser<int, int>("Int") ??
                throw new global::System.ArgumentException("No serializer for type `Int` found.");
            _stringParser = serializerResolver
                    .GetLeafValueParser<string, string>("String") ??
                throw new global::System.ArgumentException("No serializer for type `String` found.");
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorResult> ResultDataFactory { get; }

        /// <summary>
        /// This query has a single root field; if it is absent, GetPropertyOrNull hands null to the
        /// reader and the result info holds a null connection.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            return new global::Quanero.Strawberry.GraphClient.State.GetSyncedVariationsForThinClientWithCursorResultInfo(
                Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor(
                    obj.GetPropertyOrNull("getSyncedVariationsWithCursor")));
        }

        /// <summary>
        /// The connection itself is optional, but once it is present, totalCount and pageInfo are
        /// required. A connection object without either one throws ArgumentNullException, while a
        /// missing nodes value only yields null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData? Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor(global::System.Text.Json.JsonElement? obj)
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

            // GetProperty throws KeyNotFoundException if __typename is absent, and the ordinal
            // match below rejects any other spelling with NotSupportedException.
            typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("VariationConnectionWithCursor", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData(
                    __typename: typename,
                    totalCount:
                        Deserialize_NonNullableInt32(
                            obj.GetPropertyOrNull("totalCount")),
                    pageInfo:
                        Deserialize_NonNullableIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo(
                            obj.GetPropertyOrNull("pageInfo")),
                    nodes:
                        Deserialize_IVariationDataNonNullableArray(
                            obj.GetPropertyOrNull("nodes")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads a required Int. Absence or JSON null throws ArgumentNullException. GetInt32 throws
        /// FormatException for numbers that do not fit Int32, such as 3000000000 or 1.5, and
        /// InvalidOperationException for a non-number such as "5".
        /// </summary>
        private int Deserialize_NonNullableInt32(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }

        /// <summary>
        /// Required pageInfo, whose __typename must be PageInfoWithCursor. Here after is an integer
        /// read through the Int parser, unlike the string after on SyncStatus. Example:
        /// {"__typename":"PageInfoWithCursor","hasNextPage":true,"after":40} gives hasNextPage true
        /// and after 40, while omitting after throws ArgumentNullException.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PageInfoWithCursorData Deserialize_NonNullableIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo(global::System.Text.Json.JsonElement? obj)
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

            if (typename?.Equals("PageInfoWithCursor", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.PageInfoWithCursorData(
                    __typename: typename,
                    hasNextPage:
                        Deserialize_NonNullableBoolean(
                            obj.GetPropertyOrNull("hasNextPage")),
                    after:
                        Deserialize_NonNullableInt32(
                            obj.GetPropertyOrNull("after")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// GetBoolean accepts only the JSON literals true and false; a string such as "true" throws
        /// InvalidOperationException.
        /// </summary>
        private bool Deserialize_NonNullableBoolean(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            return _booleanParser.Parse(obj.Value.GetBoolean());
        }

        /// <summary>
        /// Null or missing nodes give null and an empty array gives an empty list. Otherwise the
        /// list keeps JSON order, and a single null element throws ArgumentNullException and
        /// abandons the whole list.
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
        /// All four variation types read md5 and syncStatus, but only the two desktop variants read
        /// id, and they read it as required. A desktop node with id missing or null therefore
        /// throws ArgumentNullException, while a web node never looks at id.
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

            // GetProperty throws KeyNotFoundException when __typename is missing; the comparisons
            // below are ordinal, so casing must match exactly.
            typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("InventoryDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData(
                    __typename: typename,
                    md5:
                        Deserialize_String(
                            obj.GetPropertyOrNull("md5")),
                    syncStatus:
                        Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                            obj.GetPropertyOrNull("syncStatus")),
                    id:
                        Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("id")));
            }

            // Web variants are built without an id argument, so an id sent for them is ignored.
            if (typename?.Equals("InventoryWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData(
                    __typename: typename,
                    md5:
                        Deserialize_String(
                            obj.GetPropertyOrNull("md5")),
                    syncStatus:
                        Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                            obj.GetPropertyOrNull("syncStatus")));
            }

            if (typename?.Equals("ImportedDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData(
                    __typename: typename,
                    md5:
                        Deserialize_String(
                            obj.GetPropertyOrNull("md5")),
                    syncStatus:
                        Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                            obj.GetPropertyOrNull("syncStatus")),
                    id:
                        Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("id")));
            }

            if (typename?.Equals("ImportedWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData(
                    __typename: typename,
                    md5:
                        Deserialize_String(
                            obj.GetPropertyOrNull("md5")),
                    syncStatus:
                        Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                            obj.GetPropertyOrNull("syncStatus")));
            }

            // Reached only when __typename names none of the four variation types.
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Required string, used here for id values; the text goes through the String parser, and
        /// GetString throws InvalidOperationException if the element is not a JSON string.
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

            return _stringParser.Parse(obj.Value.GetString());
        }

        /// <summary>
        /// Optional string: absence and JSON null both map to null; any other value must be a JSON
        /// string or GetString throws.
        /// </summary>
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
        /// syncStatus is optional, so absence or JSON null yields null; a present object must name
        /// SyncStatus as its __typename. Both syncedState and after are optional strings, so
        /// {"__typename":"SyncStatus","syncedState":"x"} gives syncedState "x" and after null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.SyncStatusData? Deserialize_IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(global::System.Text.Json.JsonElement? obj)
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

            typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("SyncStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new global::Quanero.Strawberry.GraphClient.State.SyncStatusData(
                    __typename: typename,
                    syncedState:
                        Deserialize_String(
                            obj.GetPropertyOrNull("syncedState")),
                    after:
                        Deserialize_String(
                            obj.GetPropertyOrNull("after")));
            }

            throw new global::System.NotSupportedException();
        }
    }
}
