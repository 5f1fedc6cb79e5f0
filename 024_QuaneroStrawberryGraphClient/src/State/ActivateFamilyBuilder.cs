/*
 * Turns the JSON data of an ActivateFamily response into a tree of state records that the
 * StrawberryShake result pipeline can use. BuildData reads the "activateFamily" property and
 * passes it down a chain of private Deserialize_ methods, one per level: the response, its errors
 * list and families connection, the family nodes, their styles, the style variations and each
 * activation status. Every object-level method reads "__typename" and builds the record for that
 * name, throwing NotSupportedException for any other name. Scalar leaves go through parsers that
 * the constructor fetches once from the serializer resolver. Nullable helpers return null for an
 * absent or JSON-null value, and NonNullable helpers throw ArgumentNullException for either.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// Supplies the data factory and the BuildData step to the OperationResultBuilder base class;
    /// all other methods here are private helpers reached only from BuildData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ActivateFamilyBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult>
    {
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.ActivationType> _activationTypeParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.ListType> _listTypeParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.String> _iDParser;
        /// <summary>
        /// Used for every string leaf read here, including the "id" fields, which go through
        /// Deserialize_NonNullableString rather than a separate id parser.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.String> _stringParser;
        /// <summary>
        /// Both type arguments are Int32 because the JSON number is already read with GetInt32
        /// before it reaches this parser, so the parser maps an Int32 to an Int32.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Int32, global::System.Int32> _intParser;
        /// <summary>
        /// Receives the raw JSON string of a "DateTime" value, and its result becomes the nullable
        /// activatedOn or deactivatedOn timestamp.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.DateTimeOffset> _dateTimeParser;

        /// <summary>
        /// A null resultDataFactory throws ArgumentNullException. Each parser lookup that returns
        /// null throws ArgumentException naming its scalar, so a built instance never holds a null
        /// parser and a missing serializer shows up here instead of partway through reading a
        /// response.
        /// </summary>
        public ActivateFamilyBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _activationTypeParser = serializerResolver.GetLeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.ActivationType>("ActivationType") ?? throw new global::System.ArgumentException("No serializer for type `ActivationType` found.");
            _listTypeParser = serializerResolver.GetLeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.ListType>("ListType") ?? throw new global::System.ArgumentException("No serializer for type `ListType` found.");
            _iDParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.String>("ID") ?? throw new global::System.ArgumentException("No serializer for type `ID` found.");
            _stringParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.String>("String") ?? throw new global::System.ArgumentException("No serializer for type `String` found.");
            _intParser = serializerResolver.GetLeafValueParser<global::System.Int32, global::System.Int32>("Int") ?? throw new global::System.ArgumentException("No serializer for type `Int` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.DateTimeOffset>("DateTime") ?? throw new global::System.ArgumentException("No serializer for type `DateTime` found.");
        }

        /// <summary>
        /// Get-only and assigned once in the constructor, so it cannot change over the builder's
        /// life.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult> ResultDataFactory
        {
            get;
        }

        /// <summary>
        /// obj must be a JSON object, since GetPropertyOrNull reads a named property from it. If
        /// "activateFamily" is absent or JSON null, the result info wraps a null response rather
        /// than failing.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            return new global::Quanero.Strawberry.GraphClient.State.ActivateFamilyResultInfo(Deserialize_IActivateFamily_ActivateFamily(obj.GetPropertyOrNull("activateFamily")));
        }

        /// <summary>
        /// A top-level nullable object: an absent property and a JSON null both give null. Any
        /// other value must be an object that carries "__typename".
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.ActivateFamilyResponseData Deserialize_IActivateFamily_ActivateFamily(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            global::System.String __typename;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            // GetProperty throws KeyNotFoundException when "__typename" is missing. If
            // "__typename" is JSON null, GetString returns null, the ?.Equals test below is not
            // true, and the method falls through to NotSupportedException.
            __typename = obj.Value.GetProperty("__typename").GetString();

            // The comparison is ordinal, so it is case-sensitive: "activateFamilyResponse" would
            // not match and would end in NotSupportedException.
            if (__typename?.Equals("ActivateFamilyResponse", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.ActivateFamilyResponseData(
                    __typename: __typename,
                    errors: Deserialize_IActivateFamily_ActivateFamily_ErrorsNonNullableArray(obj.GetPropertyOrNull("errors")),
                    families: Deserialize_IActivateFamily_ActivateFamily_Families(obj.GetPropertyOrNull("families")));
            }
            // Reached for any "__typename" other than ActivateFamilyResponse, so a new response
            // type from the server fails loudly here instead of being read as the wrong shape.
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// The list itself may be absent or null, and either case returns null. An empty JSON array
        /// returns an empty list, not null, so callers can tell "no errors sent" apart from "zero
        /// errors".
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData> Deserialize_IActivateFamily_ActivateFamily_ErrorsNonNullableArray(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var children = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>();
            // EnumerateArray throws InvalidOperationException if "errors" holds an object or
            // scalar instead of an array.
            foreach (global::System.Text.Json.JsonElement child in obj.Value.EnumerateArray())
            {
                // Each child is a real element, so HasValue is always true inside the callee. A
                // JSON null item still throws ArgumentNullException there, which aborts the whole
                // list.
                children.Add(Deserialize_NonNullableIActivateFamily_ActivateFamily_Errors(child));
            }
            return children;
        }

        /// <summary>
        /// Items of the errors array may not be null. In each item, code and message are required
        /// and field is optional, so {"__typename":"ErrorDetail","code":"X","message":"m"} gives
        /// field = null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.ErrorDetailData Deserialize_NonNullableIActivateFamily_ActivateFamily_Errors(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            global::System.String __typename;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            // The same lookup rules as the response level apply: a missing "__typename" throws
            // KeyNotFoundException, and a null one ends in NotSupportedException.
            __typename = obj.Value.GetProperty("__typename").GetString();

            if (__typename?.Equals("ErrorDetail", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.ErrorDetailData(
                    __typename: __typename,
                    code: Deserialize_NonNullableString(obj.GetPropertyOrNull("code")),
                    field: Deserialize_String(obj.GetPropertyOrNull("field")),
                    message: Deserialize_NonNullableString(obj.GetPropertyOrNull("message")));
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Used for required strings: both a missing property and an explicit JSON null throw
        /// ArgumentNullException without a parameter name.
        /// </summary>
        private global::System.String Deserialize_NonNullableString(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // GetString throws InvalidOperationException when the value is not a JSON string, for
            // example the number 5 given for "code".
            return _stringParser.Parse(obj.Value.GetString());
        }

        /// <summary>
        /// The optional counterpart of Deserialize_NonNullableString, returning null for an absent
        /// or null value and parsing through the same _stringParser otherwise.
        /// </summary>
        private global::System.String Deserialize_String(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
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
        /// totalCount is required, while totalStyleCount and totalVariationCount are optional. For
        /// example, {"__typename":"FamilyConnection","totalCount":2,"nodes":[]} gives totalCount 2,
        /// an empty nodes list and both other counts null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData Deserialize_IActivateFamily_ActivateFamily_Families(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            global::System.String __typename;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            __typename = obj.Value.GetProperty("__typename").GetString();

            if (__typename?.Equals("FamilyConnection", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData(
                    __typename: __typename,
                    totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
                    nodes: Deserialize_IFamilyDataNonNullableArray(obj.GetPropertyOrNull("nodes")),
                    totalStyleCount: Deserialize_Int32(obj.GetPropertyOrNull("totalStyleCount")),
                    totalVariationCount: Deserialize_Int32(obj.GetPropertyOrNull("totalVariationCount")));
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Required integer: absent or null throws ArgumentNullException.
        /// </summary>
        private global::System.Int32 Deserialize_NonNullableInt32(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // GetInt32 throws FormatException for a number that does not fit Int32, such as
            // 3000000000 or 2.5, and InvalidOperationException for a non-number such as "2".
            return _intParser.Parse(obj.Value.GetInt32());
        }

        /// <summary>
        /// Returns Int32? so an absent or null count stays null rather than becoming 0.
        /// </summary>
        private global::System.Int32? Deserialize_Int32(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }

        /// <summary>
        /// Same list rules as the errors array: absent or null gives null, [] gives an empty list,
        /// and any null item throws from the element method.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData> Deserialize_IFamilyDataNonNullableArray(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var children = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IFamilyData>();
            foreach (global::System.Text.Json.JsonElement child in obj.Value.EnumerateArray())
            {
                children.Add(Deserialize_NonNullableIFamilyData(child));
            }
            return children;
        }

        /// <summary>
        /// Chooses the record by "__typename". ImportedFamily builds a record holding only its type
        /// name and reads nothing else from the element. InventoryFamily reads id, styles and
        /// activatedStatus. Its releaseYear and name are always null from this method, even if the
        /// JSON carries them.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.IFamilyData Deserialize_NonNullableIFamilyData(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            global::System.String __typename;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            // Unlike the nullable levels, a null family item throws ArgumentNullException before
            // this lookup is reached.
            __typename = obj.Value.GetProperty("__typename").GetString();

            // Both checks are ordinal and tried in order; a name matching neither, such as
            // "inventoryFamily", reaches NotSupportedException.
            if (__typename?.Equals("ImportedFamily", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData(
                    __typename: __typename,
                    releaseYear: null,
                    name: null,
                    id: null,
                    importedStyles: null);
            }
            if (__typename?.Equals("InventoryFamily", global::System.StringComparison.Ordinal) == true) {
                // id is read before styles and activatedStatus, so a missing id throws before the
                // nested styles are parsed.
                return new global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData(
                    __typename: __typename,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    styles: Deserialize_IActivateFamily_ActivateFamily_Families_Nodes_Styles(obj.GetPropertyOrNull("styles")),
                    releaseYear: null,
                    name: null,
                    activatedStatus: Deserialize_IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus(obj.GetPropertyOrNull("activatedStatus")));
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Family-level status: activationState is required, and both dates are optional and parsed
        /// when present.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData Deserialize_IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            global::System.String __typename;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            __typename = obj.Value.GetProperty("__typename").GetString();

            if (__typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData(
                    __typename: __typename,
                    activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")),
                    activatedOn: Deserialize_DateTimeOffset(obj.GetPropertyOrNull("activatedOn")),
                    deactivatedOn: Deserialize_DateTimeOffset(obj.GetPropertyOrNull("deactivatedOn")));
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Absent or null gives null; otherwise the string is handed to _dateTimeParser, and a
        /// non-string value makes GetString throw InvalidOperationException.
        /// </summary>
        private global::System.DateTimeOffset? Deserialize_DateTimeOffset(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            return _dateTimeParser.Parse(obj.Value.GetString());
        }

        /// <summary>
        /// Only "nodes" is read from the connection; totalCount and styleNumberSuffix are always
        /// null here whatever the JSON holds.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.StyleConnectionData Deserialize_IActivateFamily_ActivateFamily_Families_Nodes_Styles(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            global::System.String __typename;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            __typename = obj.Value.GetProperty("__typename").GetString();

            if (__typename?.Equals("StyleConnection", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.StyleConnectionData(
                    __typename: __typename,
                    totalCount: null,
                    nodes: Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes")),
                    styleNumberSuffix: null);
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Style nodes list, with the same absent, null and empty-array results as the other lists.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData> Deserialize_IStyleDataNonNullableArray(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var children = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IStyleData>();
            foreach (global::System.Text.Json.JsonElement child in obj.Value.EnumerateArray())
            {
                children.Add(Deserialize_NonNullableIStyleData(child));
            }
            return children;
        }

        /// <summary>
        /// ImportedStyle builds a record with every field null and reads nothing else.
        /// InventoryStyle reads only id and variations, and sets number, index, activatedStatus,
        /// isRightHandBrake and styleNumberSuffix to null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.IStyleData Deserialize_NonNullableIStyleData(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            global::System.String __typename;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            __typename = obj.Value.GetProperty("__typename").GetString();

            if (__typename?.Equals("ImportedStyle", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedStyleData(
                    __typename: __typename,
                    number: null,
                    id: null,
                    index: null,
                    variations: null,
                    activatedStatus: null,
                    isRightHandBrake: null);
            }
            if (__typename?.Equals("InventoryStyle", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.InventoryStyleData(
                    __typename: __typename,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    variations: Deserialize_IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations(obj.GetPropertyOrNull("variations")),
                    number: null,
                    index: null,
                    activatedStatus: null,
                    isRightHandBrake: null,
                    styleNumberSuffix: null);
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// As with styles, only "nodes" is taken from the connection, and totalCount and
        /// variationNumberSuffix are left null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.VariationConnectionData Deserialize_IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            global::System.String __typename;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            __typename = obj.Value.GetProperty("__typename").GetString();

            if (__typename?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionData(
                    __typename: __typename,
                    totalCount: null,
                    nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")),
                    variationNumberSuffix: null);
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Variation nodes list; one null or unrecognised variation throws and aborts the whole
        /// result.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> Deserialize_IVariationDataNonNullableArray(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var children = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IVariationData>();
            foreach (global::System.Text.Json.JsonElement child in obj.Value.EnumerateArray())
            {
                children.Add(Deserialize_NonNullableIVariationData(child));
            }
            return children;
        }

        /// <summary>
        /// Four variation type names are accepted. Only InventoryDesktopVariation reads fields from
        /// the element. ImportedDesktopVariation, ImportedWebVariation and InventoryWebVariation
        /// keep just the type name, with every other field null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.IVariationData Deserialize_NonNullableIVariationData(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            global::System.String __typename;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            __typename = obj.Value.GetProperty("__typename").GetString();

            if (__typename?.Equals("ImportedDesktopVariation", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData(
                    __typename: __typename);
            }
            if (__typename?.Equals("ImportedWebVariation", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData(
                    __typename: __typename,
                    migrationCombinationNumber: null);
            }
            if (__typename?.Equals("InventoryDesktopVariation", global::System.StringComparison.Ordinal) == true) {
                // id and md5 are read into locals first, so a missing id throws
                // ArgumentNullException before md5 or activatedStatus is looked at. md5 is
                // optional and may be null.
                global::System.String id = Deserialize_NonNullableString(obj.GetPropertyOrNull("id"));
                global::System.String md5 = Deserialize_String(obj.GetPropertyOrNull("md5"));
                return new global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData(
                    __typename: __typename,
                    md5: md5,
                    id: id,
                    activatedStatus: Deserialize_IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(obj.GetPropertyOrNull("activatedStatus")));
            }
            // All fields besides the type name are set to null here, so none of this variation's
            // JSON content reaches the record.
            if (__typename?.Equals("InventoryWebVariation", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData(
                    __typename: __typename,
                    id: null,
                    variationNumber: null,
                    activationType: null,
                    changedOn: null,
                    isDefaultCombination: null,
                    tue: null,
                    tueId: null,
                    hasRegionCodeMismatch: null,
                    activatedStatus: null,
                    variationNumberSuffix: null);
            }
            // Any other type name, including one differing only in case, is rejected.
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the same ActivatedStatusData type as the family-level method, but reads only
        /// activationState. activatedOn and deactivatedOn are always null here even when the JSON
        /// holds dates, so code reading variation statuses must not expect those timestamps.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData Deserialize_IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            global::System.String __typename;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            // A missing "__typename" throws KeyNotFoundException; an absent or null status object
            // returned null before this point.
            __typename = obj.Value.GetProperty("__typename").GetString();

            if (__typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true) {
                return new global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData(
                    __typename: __typename,
                    activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")),
                    activatedOn: null,
                    deactivatedOn: null);
            }
            throw new global::System.NotSupportedException();
        }
    }
}
