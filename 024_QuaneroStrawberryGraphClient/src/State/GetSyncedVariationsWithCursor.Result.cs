/*
 * Turns the data part of a getSyncedVariationsWithCursor GraphQL response into a tree of data
 * objects, wrapped in a GetSyncedVariationsWithCursorResultInfo. BuildData starts at the root
 * field, and control then goes down through one private Deserialize_ helper per position in the
 * query's selection: the connection, its page info and variation nodes, each variation's sync
 * status, languages and family, and each family's foundry and styles with their classification and
 * visual properties. Every object-level helper reads __typename and picks the concrete data class
 * by an exact ordinal comparison. An unknown type name throws NotSupportedException. Scalars go
 * through the leaf parsers that the constructor resolves once; these are the only state the
 * helpers share. Helpers named NonNullable throw ArgumentNullException on a missing or null value,
 * and the others return null for it.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using StrawberryShake;
using StrawberryShake.Json;

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// Result builder for this one query. It keeps no per-response state: its fields are readonly
    /// and are set only in the constructor, and every helper works only on the JsonElement it is
    /// given. One instance can therefore build any number of results from the same parsers and
    /// factory.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsWithCursorBuilder : global::StrawberryShake.OperationResultBuilder<IGetSyncedVariationsWithCursorResult>
    {
        /// <summary>
        /// Leaf parsers, looked up by GraphQL scalar name. Each scalar helper below reads the raw
        /// value with the matching JsonElement getter and passes it through one of these before it
        /// lands in a data object.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, string> _iDParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Boolean, bool> _booleanParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Int32, int> _intParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, string> _stringParser;
        /// <summary>
        /// DateTime is the only pairing whose input type differs from its output type. The value on
        /// the wire is a JSON string, and the parser turns it into a DateTimeOffset.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.DateTimeOffset> _dateTimeParser;
        /// <summary>
        /// The GraphQL Float scalar maps to double on both sides. Its helper accepts any JSON
        /// number.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Double, double> _floatParser;

        /// <summary>
        /// Every serializer lookup happens here. If a scalar serializer is missing, construction
        /// fails at once instead of the first response that would need it failing.
        /// </summary>
        public GetSyncedVariationsWithCursorBuilder(
            global::StrawberryShake.IOperationResultDataFactory<IGetSyncedVariationsWithCursorResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // The factory is checked first, so a null factory raises ArgumentNullException before
            // any parser lookup runs.
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            // Each lookup passes the scalar name as the key and the serialized and runtime types
            // as generic arguments. A null from the resolver becomes an ArgumentException naming
            // that scalar, so a resolver missing "DateTime" stops construction at this stage.
            _iDParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.String>("ID") ?? throw new global::System.ArgumentException("No serializer for type `ID` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<global::System.Boolean, global::System.Boolean>("Boolean") ?? throw new global::System.ArgumentException("No serializer for type `Boolean` found.");
            _intParser = serializerResolver.GetLeafValueParser<global::System.Int32, global::System.Int32>("Int") ?? throw new global::System.ArgumentException("No serializer for type `Int` found.");
            _stringParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.String>("String") ?? throw new global::System.ArgumentException("No serializer for type `String` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.DateTimeOffset>("DateTime") ?? throw new global::System.ArgumentException("No serializer for type `DateTime` found.");
            _floatParser = serializerResolver.GetLeafValueParser<global::System.Double, global::System.Double>("Float") ?? throw new global::System.ArgumentException("No serializer for type `Float` found.");
        }
        
        /// <summary>
        /// Returns the factory unchanged from the constructor argument. Nothing in this builder
        /// calls it itself.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory<IGetSyncedVariationsWithCursorResult> ResultDataFactory { get; }

        /// <summary>
        /// obj is the data element of the response. Only the getSyncedVariationsWithCursor property
        /// is read, and any other property in obj is ignored. If that property is absent or null,
        /// the info is built with a null connection instead of failing, so an empty answer is not
        /// an error at this level.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            return new GetSyncedVariationsWithCursorResultInfo(Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor(obj.GetPropertyOrNull("getSyncedVariationsWithCursor")));
        }

        /// <summary>
        /// Reads the root connection, which is the one object whose absence is allowed at the top.
        /// When present it must be typed VariationConnectionWithCursor, and its totalCount and
        /// pageInfo must be present too.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor(global::System.Text.Json.JsonElement? obj)
        {
            // There are two distinct null cases, and both map to null here. A null obj means no
            // element was supplied for the key. ValueKind Null means the key held a JSON null. The
            // same pair of checks opens every helper below.
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                // GetProperty throws KeyNotFoundException when the object has no __typename, so
                // the query has to request __typename on every object this builder reads.
                // GetString yields null for a JSON null __typename, and the ?? false below then
                // lets that case fall through to the NotSupportedException.
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("VariationConnectionWithCursor", global::System.StringComparison.Ordinal) ?? false)
                {
                    // Arguments go in selection order: typename, totalCount, pageInfo, nodes.
                    // totalCount and pageInfo throw ArgumentNullException when missing, while
                    // nodes may be null and is passed through as null.
                    return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData(
                        __typename,
                        Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
                        Deserialize_NonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo(obj.GetPropertyOrNull("pageInfo")),
                        Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
                }
            }

            // Reached for any other type name, including one that differs only in letter case,
            // such as variationConnectionWithCursor, because the comparison is ordinal.
            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Mandatory integer. A missing or null value throws ArgumentNullException. GetInt32 throws
        /// InvalidOperationException for a value that is not a number, and FormatException for a
        /// number that does not fit Int32, such as 3000000000 or 1.5, before the parser ever sees
        /// it.
        /// </summary>
        private global::System.Int32 Deserialize_NonNullableInt32(global::System.Text.Json.JsonElement? obj)
        {
            
            if (obj == null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                throw new global::System.ArgumentNullException();
            }

            // The null-forgiving operator only silences the nullable-reference analysis. The
            // returned value is whatever the Int parser produces from the raw integer.
            return _intParser.Parse(obj.Value.GetInt32())!;
        }

        /// <summary>
        /// Unlike the root connection, a null or missing pageInfo is an error here and throws
        /// ArgumentNullException. hasNextPage, pageSize and after are all mandatory. after is read
        /// as an integer here, while the after field inside SyncStatus is read as a string.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PageInfoWithCursorData Deserialize_NonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo(global::System.Text.Json.JsonElement? obj)
        {
            
            if (obj == null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                throw new global::System.ArgumentNullException();
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("PageInfoWithCursor", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.PageInfoWithCursorData(
                        __typename,
                        Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasNextPage")),
                        Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageSize")),
                        Deserialize_NonNullableInt32(obj.GetPropertyOrNull("after")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Mandatory boolean. GetBoolean accepts only the JSON literals true and false and throws
        /// InvalidOperationException for other kinds, such as the string "true" or the number 1.
        /// </summary>
        private global::System.Boolean Deserialize_NonNullableBoolean(global::System.Text.Json.JsonElement? obj)
        {
            
            if (obj == null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                throw new global::System.ArgumentNullException();
            }

            return _booleanParser.Parse(obj.Value.GetBoolean())!;
        }
        
        /// <summary>
        /// The nodes array itself may be absent or null, which gives null. An empty array gives an
        /// empty list, not null. Every element goes through the non-null variation reader, so an
        /// array such as [ {…}, null ] throws ArgumentNullException on its second entry even though
        /// the list's element type is nullable. EnumerateArray throws InvalidOperationException if
        /// nodes is not an array.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData?>? Deserialize_IVariationDataNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            // A new list is built on each call, and its order follows the JSON array.
            List<global::Quanero.Strawberry.GraphClient.State.IVariationData?> list = new List<global::Quanero.Strawberry.GraphClient.State.IVariationData?>();
            foreach (global::System.Text.Json.JsonElement json in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_NonNullableIVariationData(json));
            }
            return list;
            
        }

        /// <summary>
        /// Recognises four concrete variation kinds, tested in the order InventoryDesktopVariation,
        /// InventoryWebVariation, ImportedDesktopVariation, ImportedWebVariation. The first ordinal
        /// match wins, and any other name throws NotSupportedException. All four kinds read
        /// syncStatus, md5, psName, fileName, format, globalCustomerId, isDeleted and family as
        /// optional values, and each constructor receives a trailing null as its last argument.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.IVariationData Deserialize_NonNullableIVariationData(global::System.Text.Json.JsonElement? obj)
        {
            
            if (obj == null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                throw new global::System.ArgumentNullException();
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("InventoryDesktopVariation", global::System.StringComparison.Ordinal) ?? false)
                {
                    // The inventory desktop kind alone also reads isCustom. Like the imported
                    // desktop kind, it reads a mandatory id and optional supportedLanguages.
                    // globalCustomerId goes through the String parser and then Guid.TryParse. A
                    // well-formed GUID string becomes a Guid, while null, an absent field or text
                    // such as abc becomes null instead of throwing. The out variable is scoped to
                    // this if block, which lets the imported desktop branch declare the same name.
                    return new global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData(
                        __typename,
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(obj.GetPropertyOrNull("syncStatus")),
                        Deserialize_String(obj.GetPropertyOrNull("md5")),
                        Deserialize_String(obj.GetPropertyOrNull("psName")),
                        Deserialize_String(obj.GetPropertyOrNull("fileName")),
                        Deserialize_String(obj.GetPropertyOrNull("format")),
                        global::System.Guid.TryParse(Deserialize_String(obj.GetPropertyOrNull("globalCustomerId")), out var globalCustomerId) ? globalCustomerId : null,
                        Deserialize_Boolean(obj.GetPropertyOrNull("isDeleted")),
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                        Deserialize_Boolean(obj.GetPropertyOrNull("isCustom")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages(obj.GetPropertyOrNull("supportedLanguages")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(obj.GetPropertyOrNull("family")),
                        null);
                }

                // The web kinds keep globalCustomerId as the raw string, with no GUID check. They
                // read neither id, isCustom nor supportedLanguages, so a web variation never fails
                // for a missing id.
                if (__typename?.Equals("InventoryWebVariation", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData(
                        __typename,
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(obj.GetPropertyOrNull("syncStatus")),
                        Deserialize_String(obj.GetPropertyOrNull("md5")),
                        Deserialize_String(obj.GetPropertyOrNull("psName")),
                        Deserialize_String(obj.GetPropertyOrNull("fileName")),
                        Deserialize_String(obj.GetPropertyOrNull("format")),
                        Deserialize_String(obj.GetPropertyOrNull("globalCustomerId")),
                        Deserialize_Boolean(obj.GetPropertyOrNull("isDeleted")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(obj.GetPropertyOrNull("family")),
                        null);
                }

                // Reads the same fields as the inventory desktop kind except isCustom, with the
                // same Guid handling. Languages go through the _1 reader, which builds the same
                // LanguageConnectionData from the same string-array rule.
                if (__typename?.Equals("ImportedDesktopVariation", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData(
                        __typename,
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(obj.GetPropertyOrNull("syncStatus")),
                        Deserialize_String(obj.GetPropertyOrNull("md5")),
                        Deserialize_String(obj.GetPropertyOrNull("psName")),
                        Deserialize_String(obj.GetPropertyOrNull("fileName")),
                        Deserialize_String(obj.GetPropertyOrNull("format")),
                        global::System.Guid.TryParse(Deserialize_String(obj.GetPropertyOrNull("globalCustomerId")), out var globalCustomerId) ? globalCustomerId : null,
                        Deserialize_Boolean(obj.GetPropertyOrNull("isDeleted")),
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1(obj.GetPropertyOrNull("supportedLanguages")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(obj.GetPropertyOrNull("family")),
                        null);
                }

                // Reads the same field set, in the same order, as InventoryWebVariation.
                if (__typename?.Equals("ImportedWebVariation", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData(
                        __typename,
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(obj.GetPropertyOrNull("syncStatus")),
                        Deserialize_String(obj.GetPropertyOrNull("md5")),
                        Deserialize_String(obj.GetPropertyOrNull("psName")),
                        Deserialize_String(obj.GetPropertyOrNull("fileName")),
                        Deserialize_String(obj.GetPropertyOrNull("format")),
                        Deserialize_String(obj.GetPropertyOrNull("globalCustomerId")),
                        Deserialize_Boolean(obj.GetPropertyOrNull("isDeleted")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(obj.GetPropertyOrNull("family")),
                        null);
                }
            }

            // Reached for any variation type name outside the four above, for example a new kind
            // added to the schema but not to this switch.
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Mandatory string. GetString throws InvalidOperationException when the value is not a
        /// JSON string, so a numeric id such as 42 fails here instead of being converted to "42".
        /// </summary>
        private global::System.String Deserialize_NonNullableString(global::System.Text.Json.JsonElement? obj)
        {
            
            if (obj == null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                throw new global::System.ArgumentNullException();
            }

            return _stringParser.Parse(obj.Value.GetString())!;
        }

        /// <summary>
        /// An absent or null syncStatus is allowed, but a present one must be typed SyncStatus. All
        /// four fields are optional: syncedOn and unSyncedOn become nullable DateTimeOffset values,
        /// and syncedState and after stay plain strings.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.SyncStatusData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("SyncStatus", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.SyncStatusData(
                        __typename,
                        Deserialize_DateTimeOffset(obj.GetPropertyOrNull("syncedOn")),
                        Deserialize_String(obj.GetPropertyOrNull("syncedState")),
                        Deserialize_DateTimeOffset(obj.GetPropertyOrNull("unSyncedOn")),
                        Deserialize_String(obj.GetPropertyOrNull("after")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// The JSON value must be a string, or GetString throws. Which date formats are accepted,
        /// and what happens to text the DateTime parser rejects, is decided by that parser, not by
        /// this method.
        /// </summary>
        private global::System.DateTimeOffset? Deserialize_DateTimeOffset(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            // Returns a nullable DateTimeOffset, so callers see null only for an absent or
            // JSON-null field, never for a parsed value.
            return _dateTimeParser.Parse(obj.Value.GetString())!;
        }

        /// <summary>
        /// Nullable counterpart of Deserialize_NonNullableString. A missing or null value gives
        /// null, but a present non-string value such as true still throws from GetString.
        /// </summary>
        private global::System.String? Deserialize_String(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            return _stringParser.Parse(obj.Value.GetString());
        }

        /// <summary>
        /// Missing or null gives null, so fields such as isDeleted, isCustom and isDefault tell
        /// false apart from not sent.
        /// </summary>
        private global::System.Boolean? Deserialize_Boolean(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            return _booleanParser.Parse(obj.Value.GetBoolean());
        }

        /// <summary>
        /// Reads the supportedLanguages connection of an inventory desktop variation. The
        /// connection may be null, but a present one needs the __typename LanguageConnection and
        /// carries its language entries as strings in nodes.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.LanguageConnectionData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("LanguageConnection", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.LanguageConnectionData(
                        __typename,
                        Deserialize_StringNonNullableArray(obj.GetPropertyOrNull("nodes")));
                }
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Shared by the supportedLanguages nodes and by the categories of both style kinds. A null
        /// or missing array gives null, and [] gives an empty list. Each element must be a non-null
        /// JSON string, so ["en", null] throws ArgumentNullException on the second element and
        /// ["en", 1] throws InvalidOperationException.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::System.String?>? Deserialize_StringNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            List<global::System.String?> list = new List<global::System.String?>();
            foreach (global::System.Text.Json.JsonElement json in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_NonNullableString(json));
            }
            return list;
            
        }

        /// <summary>
        /// Reads the optional family connection used by all four variation kinds. Its nodes array
        /// holds family objects, each read by Deserialize_NonNullableIFamilyData.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("FamilyConnection", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData(
                        __typename,
                        Deserialize_IFamilyDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
                }
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Follows the same rule as the variation list: a null array is allowed, but a null entry
        /// inside it throws ArgumentNullException.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData?>? Deserialize_IFamilyDataNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            List<global::Quanero.Strawberry.GraphClient.State.IFamilyData?> list = new List<global::Quanero.Strawberry.GraphClient.State.IFamilyData?>();
            foreach (global::System.Text.Json.JsonElement json in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_NonNullableIFamilyData(json));
            }
            return list;
            
        }

        /// <summary>
        /// Recognises two family kinds. For both, id and name are mandatory and url is optional.
        /// Only InventoryFamily reads a foundry. Inventory families send styles through the Styles
        /// reader and imported families through Styles_1; both build a StyleConnectionData from the
        /// same nodes reader.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.IFamilyData Deserialize_NonNullableIFamilyData(global::System.Text.Json.JsonElement? obj)
        {
            
            if (obj == null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                throw new global::System.ArgumentNullException();
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("InventoryFamily", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData(
                        __typename,
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                        Deserialize_String(obj.GetPropertyOrNull("url")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry(obj.GetPropertyOrNull("foundry")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles(obj.GetPropertyOrNull("styles")));
                }

                if (__typename?.Equals("ImportedFamily", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData(
                        __typename,
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                        Deserialize_String(obj.GetPropertyOrNull("url")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1(obj.GetPropertyOrNull("styles")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// The foundry object itself is optional, but when present its name is mandatory, so
        /// {"__typename":"Foundry","name":null} throws ArgumentNullException.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.FoundryData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("Foundry", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.FoundryData(
                        __typename,
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("name")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional style connection for inventory families. Its nodes go through
        /// Deserialize_IStyleDataNonNullableArray, which requires every element to be non-null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("StyleConnection", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.StyleConnectionData(
                        __typename,
                        Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
                }
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// The element type is nullable, yet each element is read by the non-null style reader, so
        /// any null entry throws ArgumentNullException. An empty array yields an empty list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData?>? Deserialize_IStyleDataNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            List<global::Quanero.Strawberry.GraphClient.State.IStyleData?> list = new List<global::Quanero.Strawberry.GraphClient.State.IStyleData?>();
            foreach (global::System.Text.Json.JsonElement json in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_NonNullableIStyleData(json));
            }
            return list;
            
        }

        /// <summary>
        /// Recognises two style kinds, and both need id and name. InventoryStyle also reads sortKey
        /// and isDefault, which ImportedStyle lacks. Inventory styles use the plain Classification
        /// and VisualProperties readers, and imported styles use the _1 readers, which parse the
        /// same fields into the same classes.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.IStyleData Deserialize_NonNullableIStyleData(global::System.Text.Json.JsonElement? obj)
        {
            
            if (obj == null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                throw new global::System.ArgumentNullException();
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("InventoryStyle", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.InventoryStyleData(
                        __typename,
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                        Deserialize_String(obj.GetPropertyOrNull("url")),
                        Deserialize_String(obj.GetPropertyOrNull("sortKey")),
                        Deserialize_Boolean(obj.GetPropertyOrNull("isDefault")),
                        Deserialize_StringNonNullableArray(obj.GetPropertyOrNull("categories")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification(obj.GetPropertyOrNull("classification")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties(obj.GetPropertyOrNull("visualProperties")));
                }

                if (__typename?.Equals("ImportedStyle", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.ImportedStyleData(
                        __typename,
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                        Deserialize_String(obj.GetPropertyOrNull("url")),
                        Deserialize_StringNonNullableArray(obj.GetPropertyOrNull("categories")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1(obj.GetPropertyOrNull("classification")),
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1(obj.GetPropertyOrNull("visualProperties")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// The expected __typename is the lowercase classificationInfo, and the comparison is
        /// ordinal, so ClassificationInfo throws NotSupportedException. stretch, weight and style
        /// are all mandatory. weight must be a JSON integer: 400 passes, while 400.5 throws
        /// FormatException from GetInt32.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("classificationInfo", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData(
                        __typename,
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("stretch")),
                        Deserialize_NonNullableInt32(obj.GetPropertyOrNull("weight")),
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("style")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Expects the lowercase type name visualProperties. Every field is optional. width and
        /// slant are read as Int32, while xHeight, weight and contrast are doubles, so weight here
        /// may be fractional, unlike the mandatory integer weight in the classification.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.visualPropertiesData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("visualProperties", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.visualPropertiesData(
                        __typename,
                        Deserialize_Int32(obj.GetPropertyOrNull("width")),
                        Deserialize_Double(obj.GetPropertyOrNull("xHeight")),
                        Deserialize_Double(obj.GetPropertyOrNull("weight")),
                        Deserialize_Int32(obj.GetPropertyOrNull("slant")),
                        Deserialize_Double(obj.GetPropertyOrNull("contrast")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Nullable integer. Missing or null gives null, but a present non-integer number such as
        /// 12.5, or one beyond Int32 range, still throws FormatException.
        /// </summary>
        private global::System.Int32? Deserialize_Int32(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }

        /// <summary>
        /// Accepts any JSON number, integers included, so an xHeight of 520 reads as 520.0. Missing
        /// or null gives null, and a non-number value throws InvalidOperationException from
        /// GetDouble.
        /// </summary>
        private global::System.Double? Deserialize_Double(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            return _floatParser.Parse(obj.Value.GetDouble());
        }

        /// <summary>
        /// Classification reader for ImportedStyle. It has the same type-name check and the same
        /// mandatory stretch, weight and style as the inventory classification reader, so a change
        /// to the selected fields has to be made in both to keep the two style kinds consistent.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("classificationInfo", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData(
                        __typename,
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("stretch")),
                        Deserialize_NonNullableInt32(obj.GetPropertyOrNull("weight")),
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("style")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Visual-properties reader for ImportedStyle, with the same optional width, xHeight,
        /// weight, slant and contrast fields as the inventory reader.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.visualPropertiesData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("visualProperties", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.visualPropertiesData(
                        __typename,
                        Deserialize_Int32(obj.GetPropertyOrNull("width")),
                        Deserialize_Double(obj.GetPropertyOrNull("xHeight")),
                        Deserialize_Double(obj.GetPropertyOrNull("weight")),
                        Deserialize_Int32(obj.GetPropertyOrNull("slant")),
                        Deserialize_Double(obj.GetPropertyOrNull("contrast")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Style connection reader for ImportedFamily. It delegates to the same nodes reader as the
        /// inventory one, so an imported family's styles may be of either style kind, each
        /// dispatched on its own __typename.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("StyleConnection", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.StyleConnectionData(
                        __typename,
                        Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Parses classificationInfo with the same rules as the other classification readers: exact
        /// lowercase type name, and mandatory stretch, integer weight and style.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("classificationInfo", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData(
                        __typename,
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("stretch")),
                        Deserialize_NonNullableInt32(obj.GetPropertyOrNull("weight")),
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("style")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Parses visualProperties with the same optional integer and double fields as the other
        /// visual-properties readers.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.visualPropertiesData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("visualProperties", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.visualPropertiesData(
                        __typename,
                        Deserialize_Int32(obj.GetPropertyOrNull("width")),
                        Deserialize_Double(obj.GetPropertyOrNull("xHeight")),
                        Deserialize_Double(obj.GetPropertyOrNull("weight")),
                        Deserialize_Int32(obj.GetPropertyOrNull("slant")),
                        Deserialize_Double(obj.GetPropertyOrNull("contrast")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Another classificationInfo reader with the same exact type-name check and the same three
        /// mandatory fields.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("classificationInfo", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData(
                        __typename,
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("stretch")),
                        Deserialize_NonNullableInt32(obj.GetPropertyOrNull("weight")),
                        Deserialize_NonNullableString(obj.GetPropertyOrNull("style")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Another visualProperties reader; any field may be absent or null and comes back as null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.visualPropertiesData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("visualProperties", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.visualPropertiesData(
                        __typename,
                        Deserialize_Int32(obj.GetPropertyOrNull("width")),
                        Deserialize_Double(obj.GetPropertyOrNull("xHeight")),
                        Deserialize_Double(obj.GetPropertyOrNull("weight")),
                        Deserialize_Int32(obj.GetPropertyOrNull("slant")),
                        Deserialize_Double(obj.GetPropertyOrNull("contrast")));
                }
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Languages reader for ImportedDesktopVariation. It matches the inventory languages
        /// reader: a null connection is allowed, a present one must be typed LanguageConnection,
        /// and its nodes follow the non-null string-array rule.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.LanguageConnectionData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null) {
                return null;
            }

            {
                string? __typename = obj.Value.GetProperty("__typename").GetString();
                if (__typename?.Equals("LanguageConnection", global::System.StringComparison.Ordinal) ?? false)
                {
                    return new global::Quanero.Strawberry.GraphClient.State.LanguageConnectionData(
                        __typename,
                        Deserialize_StringNonNullableArray(obj.GetPropertyOrNull("nodes")));
                }
            }

            throw new global::System.NotSupportedException();
        }
    }
}
