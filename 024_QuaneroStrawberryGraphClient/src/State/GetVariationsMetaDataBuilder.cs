/*
 * Turns the JSON data of a GetVariationsMetaData response into a tree of data records: a family
 * connection with page info and counts, its family nodes, their styles, each style's variations,
 * and the classification, foundry and access-request details along the way. BuildData starts at
 * the "getFamilies" property, and each Deserialize_ helper handles one position in that tree: it
 * checks "__typename" ordinally to pick the concrete record and calls the helpers for that
 * record's children, so control descends the JSON depth first. Required positions throw
 * ArgumentNullException when they are absent or JSON null, and optional ones return null. A
 * typename that no branch handles throws NotSupportedException. Scalars go through leaf parsers
 * resolved by scalar name in the constructor; these are the only state the helpers share, so
 * construction must succeed before BuildData can run.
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
    /// Builds IGetVariationsMetaDataResult values on top of OperationResultBuilder. BuildData is
    /// the override with logic, and every private method is a step it reaches, either directly or
    /// through another step.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetVariationsMetaDataBuilder
        : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult>
    {
        /// <summary>
        /// Leaf parsers are looked up in the constructor by scalar or enum name. The first type
        /// argument is the raw value read from the JsonElement, and the second is the value stored
        /// in the data records.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string?, global::Quanero.Strawberry.GraphClient.ListType> _listTypeParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string?, global::Quanero.Strawberry.GraphClient.BYOFFontAccess> _bYOFFontAccessParser;
        /// <summary>
        /// Serves both required booleans such as hasNextPage and optional ones such as isVariable.
        /// JsonElement.GetBoolean throws InvalidOperationException for anything other than true or
        /// false, before this parser sees the value.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<bool, bool> _booleanParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string?, string?> _stringParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string?, string?> _iDParser;
        /// <summary>
        /// Receives the result of JsonElement.GetInt32. A number outside the int range, such as
        /// 3000000000, or a number with a fraction, such as 1.5, throws FormatException before this
        /// parser is reached.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<int, int> _intParser;
        /// <summary>
        /// Converts the JSON string of a UUID scalar into a Guid; it feeds globalCustomerId and
        /// variationIdentifier.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string?, Guid> _uUIDParser;
        /// <summary>
        /// Converts the JSON string of a DateTime scalar into a DateTimeOffset; expiryDate on the
        /// two desktop variation kinds is the only field read through it.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string?, DateTimeOffset> _dateTimeParser;

        /// <summary>
        /// Resolves every leaf parser up front, so a missing serializer fails here with an
        /// ArgumentException that names the scalar, not partway through reading a response.
        /// </summary>
        public GetVariationsMetaDataBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // The factory is checked before any parser is looked up, so a null factory raises
            // ArgumentNullException even when the resolver also lacks serializers.
            ResultDataFactory = resultDataFactory ??
                throw new global::System.ArgumentNullException(paramName: nameof(resultDataFactory));
            // The lookup string must match the name the resolver registered for the scalar; a null
            // result is turned into an ArgumentException.
            _listTypeParser = serializerResolver.GetLeafValueParser<string?, global::Quanero.Strawberry.GraphClient.ListType>("ListType") ??
                throw new global::System.ArgumentException("No serializer for type `ListType` found.");
            _bYOFFontAccessParser = serializerResolver.GetLeafValueParser<string?, global::Quanero.Strawberry.GraphClient.BYOFFontAccess>("BYOFFontAccess") ??
                throw new global::System.ArgumentException("No serializer for type `BYOFFontAccess` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ??
                throw new global::System.ArgumentException("No serializer for type `Boolean` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string?, string?>("String") ??
                throw new global::System.ArgumentException("No serializer for type `String` found.");
            _iDParser = serializerResolver.GetLeafValueParser<string?, string?>("ID") ??
                throw new global::System.ArgumentException("No serializer for type `ID` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ??
                throw new global::System.ArgumentException("No serializer for type `Int` found.");
            _uUIDParser = serializerResolver.GetLeafValueParser<string?, Guid>("UUID") ??
                throw new global::System.ArgumentException("No serializer for type `UUID` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<string?, DateTimeOffset>("DateTime") ??
                throw new global::System.ArgumentException("No serializer for type `DateTime` found.");
        }

        /// <summary>
        /// Exposes the factory that the constructor null-checked, implementing the property that
        /// the base OperationResultBuilder declares.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult> ResultDataFactory { get; }

        /// <summary>
        /// Reads the "getFamilies" property of the response data object and wraps the resulting
        /// FamilyConnectionData in GetVariationsMetaDataResultInfo. A missing or null getFamilies
        /// propagates the helper's ArgumentNullException; no empty result is produced.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj) =>
            new global::Quanero.Strawberry.GraphClient.State.GetVariationsMetaDataResultInfo(Deserialize_NonNullableIGetVariationsMetaData_GetFamilies(obj.GetPropertyOrNull("getFamilies")));

        /// <summary>
        /// Reads the required root connection. The element must be an object carrying "__typename";
        /// JsonElement.GetProperty throws KeyNotFoundException when that key is absent, which is a
        /// different failure from the ArgumentNullException raised for a missing or null
        /// connection.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData Deserialize_NonNullableIGetVariationsMetaData_GetFamilies(global::System.Text.Json.JsonElement? obj)
        {
            // obj is null means no element was handed over at all, as when the property was not
            // found; the next check covers an explicit JSON null. Both break the non-null rule of
            // this field.
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // GetString returns null when "__typename" holds JSON null, and a null typename
            // matches no branch below.
            string? typename = obj.Value.GetProperty("__typename").GetString();

            // Ordinal comparison is case-sensitive, so "familyConnection" falls through to
            // NotSupportedException.
            if ("FamilyConnection".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                // nodes is nullable: a missing or null array yields null, not an empty list, while
                // [] yields an empty list.
                global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData>? nodes_1 = Deserialize_IFamilyDataNonNullableArray(obj.GetPropertyOrNull("nodes"));
                // pageInfo is required and is read after nodes but before totalCount, so when
                // several fields are bad, the first failing one in that order is the one reported.
                global::Quanero.Strawberry.GraphClient.State.PageInfoData pageInfo_1 = Deserialize_NonNullableIGetVariationsMetaData_GetFamilies_PageInfo(obj.GetPropertyOrNull("pageInfo"))!;
                // totalCount must be present and an integer, while totalStyleCount and
                // totalVariationCount become null when absent or null. Example:
                // {"totalCount":3,"totalStyleCount":null} gives totalCount 3 and totalStyleCount
                // null.
                return new global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData(__typename: __typename, totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")), pageInfo: pageInfo_1, nodes: nodes_1, totalStyleCount: Deserialize_Int32(obj.GetPropertyOrNull("totalStyleCount")), totalVariationCount: Deserialize_Int32(obj.GetPropertyOrNull("totalVariationCount")));
            }

            // Reached for any typename other than FamilyConnection, including a null one.
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Page info directly under getFamilies. pageNum, pageSize and hasNextPage are all
        /// required, so page info missing any one of them throws ArgumentNullException.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PageInfoData Deserialize_NonNullableIGetVariationsMetaData_GetFamilies_PageInfo(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("PageInfo".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                // Example: {"__typename":"PageInfo","pageNum":2,"pageSize":50,"hasNextPage":true}
                // becomes PageInfoData with pageNum 2, pageSize 50 and hasNextPage true.
                return new global::Quanero.Strawberry.GraphClient.State.PageInfoData(__typename: __typename, pageNum: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageNum")), pageSize: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageSize")), hasNextPage: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasNextPage")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Shared by every required string field: id, name, stretch, style and the foundry name.
        /// GetString throws InvalidOperationException when the value is a number or object, so
        /// {"id":42} fails here and is not converted.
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

            // The ! only affects compile-time nullability; at run time the parser's result is
            // returned unchanged.
            return _stringParser.Parse(obj.Value.GetString())!;
        }

        /// <summary>
        /// Reads the family nodes array in JSON order. Each element is required, so one null entry
        /// in [a, null, b] throws ArgumentNullException and no partial list is returned.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData>? Deserialize_IFamilyDataNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list_1 = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IFamilyData>();
            // EnumerateArray throws InvalidOperationException if nodes is an object or a scalar
            // rather than an array.
            global::System.Text.Json.JsonElement.ArrayEnumerator enumerator_1 = obj.Value.EnumerateArray();
            foreach (global::System.Text.Json.JsonElement element_1 in enumerator_1)
            {
                list_1.Add(Deserialize_NonNullableIFamilyData(element_1)!);
            }

            IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData> nodes_1 = list_1;
            return nodes_1;
        }

        /// <summary>
        /// Picks the family record by typename. Both branches require id and name. ImportedFamily
        /// never reads foundry and passes null, while InventoryFamily passes null for
        /// totalStyleCount, so those fields are null whatever the JSON holds.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.IFamilyData Deserialize_NonNullableIFamilyData(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("ImportedFamily".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                // id and name are read before styles, so a missing id is reported before any error
                // inside styles.
                string id_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("id"))!;
                string name_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("name"))!;
                // Imported families use the plain styles helper; the inventory branch uses the _1
                // variant, which differs only in which PageInfo helper it calls.
                return new global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData(__typename: __typename, id: id_1, styles: Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles(obj.GetPropertyOrNull("styles")), name: name_1, foundry: null);
            }

            if ("InventoryFamily".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                string id_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("id"))!;
                string name_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("name"))!;
                // A missing or null foundry gives null, but a foundry object with an unknown
                // typename still throws NotSupportedException.
                global::Quanero.Strawberry.GraphClient.State.FoundryData? foundry_1 = Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Foundry(obj.GetPropertyOrNull("foundry"));
                return new global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData(__typename: __typename, id: id_1, styles: Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_1(obj.GetPropertyOrNull("styles")), name: name_1, foundry: foundry_1, totalStyleCount: null);
            }

            // A family node with any other typename makes the whole build fail, along with every
            // other family in the response.
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads the optional styles connection of an imported family. Unlike the root connection
        /// it returns null when missing, but once present, its typename, pageInfo and totalCount
        /// are required.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("StyleConnection".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                // Both styles helpers share this array reader, so style nodes under either family
                // kind are read the same way.
                global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData>? nodes_1 = Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes"));
                global::Quanero.Strawberry.GraphClient.State.PageInfoData pageInfo_1 = Deserialize_NonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo(obj.GetPropertyOrNull("pageInfo"))!;
                return new global::Quanero.Strawberry.GraphClient.State.StyleConnectionData(__typename: __typename, totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")), nodes: nodes_1, pageInfo: pageInfo_1);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Follows the same pattern as the family array: null for a missing or null array, an empty
        /// list for [], and ArgumentNullException for any null element.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData>? Deserialize_IStyleDataNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list_1 = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IStyleData>();
            global::System.Text.Json.JsonElement.ArrayEnumerator enumerator_1 = obj.Value.EnumerateArray();
            foreach (global::System.Text.Json.JsonElement element_1 in enumerator_1)
            {
                list_1.Add(Deserialize_NonNullableIStyleData(element_1)!);
            }

            IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData> nodes_1 = list_1;
            return nodes_1;
        }

        /// <summary>
        /// Picks the style record by typename. Both branches read classification, id, name and
        /// isVariable in that order. Only ImportedStyle reads accessRequestStatus; InventoryStyle
        /// passes null for accessRequestStatus and totalVariationCount.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.IStyleData Deserialize_NonNullableIStyleData(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("ImportedStyle".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                // classification is read first, so a malformed classification is reported before a
                // missing id.
                global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? classification_1 = Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification(obj.GetPropertyOrNull("classification"));
                string id_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("id"))!;
                string name_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("name"))!;
                // isVariable has three states: true, false, or null when missing or JSON null.
                bool? isVariable_1 = Deserialize_Boolean(obj.GetPropertyOrNull("isVariable"));
                global::Quanero.Strawberry.GraphClient.State.AccessRequestStatusData? accessRequestStatus_1 = Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus(obj.GetPropertyOrNull("accessRequestStatus"));
                // variations are read last, while the constructor arguments are evaluated, through
                // the plain variations helper.
                return new global::Quanero.Strawberry.GraphClient.State.ImportedStyleData(__typename: __typename, id: id_1, variations: Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations(obj.GetPropertyOrNull("variations")), name: name_1, accessRequestStatus: accessRequestStatus_1, classification: classification_1, isVariable: isVariable_1);
            }

            if ("InventoryStyle".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                // The _1 classification helper behaves exactly like the one used in the
                // ImportedStyle branch.
                global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? classification_1 = Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1(obj.GetPropertyOrNull("classification"));
                string id_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("id"))!;
                string name_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("name"))!;
                bool? isVariable_1 = Deserialize_Boolean(obj.GetPropertyOrNull("isVariable"));
                // The inventory branch uses the _1 variations helper, whose PageInfo step is also
                // the _1 variant.
                return new global::Quanero.Strawberry.GraphClient.State.InventoryStyleData(__typename: __typename, id: id_1, variations: Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1(obj.GetPropertyOrNull("variations")), name: name_1, classification: classification_1, accessRequestStatus: null, isVariable: isVariable_1, totalVariationCount: null);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional classification; when present, weight, stretch and style are all required.
        /// Example:
        /// {"__typename":"ClassificationInfo","weight":700,"stretch":"normal","style":"italic"}
        /// gives weight 700, and dropping "style" throws ArgumentNullException.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("ClassificationInfo".Equals(typename, global::System.StringComparison.Ordinal))
            {
                // typename is passed straight in rather than first copied to __typename, with the
                // same result.
                return new global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData(__typename: typename, weight: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("weight")), stretch: Deserialize_NonNullableString(obj.GetPropertyOrNull("stretch")), style: Deserialize_NonNullableString(obj.GetPropertyOrNull("style")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Required int reader for counts, page numbers and weight. Absence and JSON null both
        /// throw ArgumentNullException with no parameter name, so the exception does not say which
        /// field failed.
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
        /// Optional boolean reader. GetBoolean still throws for a quoted "true", so string booleans
        /// are not accepted.
        /// </summary>
        private bool? Deserialize_Boolean(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            return _booleanParser.Parse(obj.Value.GetBoolean());
        }

        /// <summary>
        /// Optional access-request block, read only for ImportedStyle; accesses and
        /// isAccessRequested are both optional inside it.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.AccessRequestStatusData? Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("AccessRequestStatus".Equals(typename, global::System.StringComparison.Ordinal))
            {
                // Example:
                // {"__typename":"AccessRequestStatus","accesses":[],"isAccessRequested":false}
                // gives an empty accesses list and false, while omitting accesses gives null
                // instead of an empty list.
                return new global::Quanero.Strawberry.GraphClient.State.AccessRequestStatusData(__typename: typename, accesses: Deserialize_BYOFFontAccessNonNullableArray(obj.GetPropertyOrNull("accesses")), isAccessRequested: Deserialize_Boolean(obj.GetPropertyOrNull("isAccessRequested")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads the access values. Each element must be a non-null string; how an unknown value is
        /// handled is up to the BYOFFontAccess parser.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.BYOFFontAccess>? Deserialize_BYOFFontAccessNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list_1 = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.BYOFFontAccess>();
            global::System.Text.Json.JsonElement.ArrayEnumerator enumerator_1 = obj.Value.EnumerateArray();
            foreach (global::System.Text.Json.JsonElement element_1 in enumerator_1)
            {
                // Elements keep JSON order, and the first null element throws, discarding the list
                // built so far.
                list_1.Add(Deserialize_NonNullableBYOFFontAccess(element_1));
            }

            IReadOnlyList<global::Quanero.Strawberry.GraphClient.BYOFFontAccess> accesses_1 = list_1;
            return accesses_1;
        }

        /// <summary>
        /// Required element reader for the accesses array; the raw string from GetString goes to
        /// the parser with no trimming or case change.
        /// </summary>
        private BYOFFontAccess Deserialize_NonNullableBYOFFontAccess(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            return _bYOFFontAccessParser.Parse(obj.Value.GetString());
        }

        /// <summary>
        /// Optional variations connection of an imported style. A present connection needs
        /// typename, totalCount and pageInfo, while nodes may be null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("VariationConnection".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                // Both variations helpers call this same array reader.
                global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? nodes_1 = Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes"));
                global::Quanero.Strawberry.GraphClient.State.PageInfoData pageInfo_1 = Deserialize_NonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo(obj.GetPropertyOrNull("pageInfo"))!;
                return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionData(__typename: __typename, totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")), nodes: nodes_1, pageInfo: pageInfo_1);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads variation nodes in JSON order; any null element aborts the whole build with
        /// ArgumentNullException.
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

            var list_1 = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IVariationData>();
            global::System.Text.Json.JsonElement.ArrayEnumerator enumerator_1 = obj.Value.EnumerateArray();
            foreach (global::System.Text.Json.JsonElement element_1 in enumerator_1)
            {
                list_1.Add(Deserialize_NonNullableIVariationData(element_1)!);
            }

            IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> nodes_1 = list_1;
            return nodes_1;
        }

        /// <summary>
        /// Picks among four variation typenames. The two desktop kinds require id and name and
        /// treat the other metadata as optional; the two web kinds keep only their typename and
        /// ignore every other field in the element.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.IVariationData Deserialize_NonNullableIVariationData(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("ImportedDesktopVariation".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                // id, pimId and name are read before the constructor call; the remaining optional
                // fields are read while its arguments are evaluated, left to right.
                string id_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("id"))!;
                string? pimId_1 = Deserialize_String(obj.GetPropertyOrNull("pimId"));
                string name_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("name"))!;
                // type, subsettedFrom and importScope are always null here. Example: a missing
                // glyphCount gives null, but "glyphCount":"12" throws InvalidOperationException
                // from GetInt32 because the value is a string.
                return new global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData(__typename: __typename, md5: Deserialize_String(obj.GetPropertyOrNull("md5")), psName: Deserialize_String(obj.GetPropertyOrNull("psName")), name: name_1, type: null, id: id_1, pimId: pimId_1, fontSenseId: Deserialize_String(obj.GetPropertyOrNull("fontSenseId")), format: Deserialize_String(obj.GetPropertyOrNull("format")), version: Deserialize_String(obj.GetPropertyOrNull("version")), glyphCount: Deserialize_Int32(obj.GetPropertyOrNull("glyphCount")), variety: Deserialize_String(obj.GetPropertyOrNull("variety")), upgradeNote: Deserialize_String(obj.GetPropertyOrNull("upgradeNote")), materialNumber: Deserialize_String(obj.GetPropertyOrNull("materialNumber")), isCustom: Deserialize_Boolean(obj.GetPropertyOrNull("isCustom")), globalCustomerId: Deserialize_Guid(obj.GetPropertyOrNull("globalCustomerId")), channel: Deserialize_String(obj.GetPropertyOrNull("channel")), expiryDate: Deserialize_DateTimeOffset(obj.GetPropertyOrNull("expiryDate")), subsettedFrom: null, isUnavailable: Deserialize_Boolean(obj.GetPropertyOrNull("isUnavailable")), importScope: null);
            }

            if ("ImportedWebVariation".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                // Only the typename is kept, so an ImportedWebVariation element with no other
                // properties still succeeds.
                return new global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData(__typename: __typename);
            }

            if ("InventoryDesktopVariation".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                string id_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("id"))!;
                string? pimId_1 = Deserialize_String(obj.GetPropertyOrNull("pimId"));
                string name_1 = Deserialize_NonNullableString(obj.GetPropertyOrNull("name"))!;
                // Unlike the imported desktop branch, this one also reads
                // typographicSubFamilyName, typographyFamilyName, variationIdentifier and
                // versionSequence, and sets type, importScope, subsettedFrom, parent and
                // styleAccessRequestStatus to null.
                return new global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData(__typename: __typename, md5: Deserialize_String(obj.GetPropertyOrNull("md5")), psName: Deserialize_String(obj.GetPropertyOrNull("psName")), name: name_1, type: null, importScope: null, id: id_1, pimId: pimId_1, fontSenseId: Deserialize_String(obj.GetPropertyOrNull("fontSenseId")), format: Deserialize_String(obj.GetPropertyOrNull("format")), version: Deserialize_String(obj.GetPropertyOrNull("version")), glyphCount: Deserialize_Int32(obj.GetPropertyOrNull("glyphCount")), variety: Deserialize_String(obj.GetPropertyOrNull("variety")), upgradeNote: Deserialize_String(obj.GetPropertyOrNull("upgradeNote")), materialNumber: Deserialize_String(obj.GetPropertyOrNull("materialNumber")), isCustom: Deserialize_Boolean(obj.GetPropertyOrNull("isCustom")), globalCustomerId: Deserialize_Guid(obj.GetPropertyOrNull("globalCustomerId")), typographicSubFamilyName: Deserialize_String(obj.GetPropertyOrNull("typographicSubFamilyName")), typographyFamilyName: Deserialize_String(obj.GetPropertyOrNull("typographyFamilyName")), channel: Deserialize_String(obj.GetPropertyOrNull("channel")), expiryDate: Deserialize_DateTimeOffset(obj.GetPropertyOrNull("expiryDate")), variationIdentifier: Deserialize_Guid(obj.GetPropertyOrNull("variationIdentifier")), versionSequence: Deserialize_Int32(obj.GetPropertyOrNull("versionSequence")), subsettedFrom: null, isUnavailable: Deserialize_Boolean(obj.GetPropertyOrNull("isUnavailable")), parent: null, styleAccessRequestStatus: null);
            }

            if ("InventoryWebVariation".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                // As in the imported web branch, everything but the typename is dropped.
                return new global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData(__typename: __typename);
            }

            // Matching is exact and ordinal, so "inventoryDesktopVariation" ends up here.
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional string reader for most variation metadata; a number in place of a string throws
        /// InvalidOperationException rather than becoming null.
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
        /// Optional int reader: null on absence or JSON null, otherwise the same GetInt32 range
        /// rule as the required reader, so 2147483647 parses and 2147483648 throws FormatException.
        /// </summary>
        private int? Deserialize_Int32(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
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
        /// Optional UUID reader; the JSON string goes unchanged to the UUID parser, which decides
        /// which formats are accepted.
        /// </summary>
        private global::System.Guid? Deserialize_Guid(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            return _uUIDParser.Parse(obj.Value.GetString());
        }

        /// <summary>
        /// Optional DateTime reader for expiryDate; as with the UUID reader, format handling is
        /// left to the parser.
        /// </summary>
        private global::System.DateTimeOffset? Deserialize_DateTimeOffset(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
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
        /// PageInfo under an imported style's variations connection. It behaves the same as the
        /// other four PageInfo helpers, so a change to PageInfo fields has to be made in all five.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PageInfoData Deserialize_NonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("PageInfo".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                return new global::Quanero.Strawberry.GraphClient.State.PageInfoData(__typename: __typename, pageNum: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageNum")), pageSize: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageSize")), hasNextPage: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasNextPage")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Required boolean reader, used only for hasNextPage; absence, JSON null and non-boolean
        /// values all throw.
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
        /// Classification reader for InventoryStyle, with the same rules and output as the
        /// ImportedStyle one.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("ClassificationInfo".Equals(typename, global::System.StringComparison.Ordinal))
            {
                return new global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData(__typename: typename, weight: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("weight")), stretch: Deserialize_NonNullableString(obj.GetPropertyOrNull("stretch")), style: Deserialize_NonNullableString(obj.GetPropertyOrNull("style")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Variations connection for InventoryStyle; it matches the imported one except that it
        /// calls the _1 PageInfo helper.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("VariationConnection".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? nodes_1 = Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes"));
                global::Quanero.Strawberry.GraphClient.State.PageInfoData pageInfo_1 = Deserialize_NonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1(obj.GetPropertyOrNull("pageInfo"))!;
                return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionData(__typename: __typename, totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")), nodes: nodes_1, pageInfo: pageInfo_1);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// PageInfo under an inventory style's variations, with the same three required fields as
        /// the others.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PageInfoData Deserialize_NonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("PageInfo".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                return new global::Quanero.Strawberry.GraphClient.State.PageInfoData(__typename: __typename, pageNum: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageNum")), pageSize: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageSize")), hasNextPage: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasNextPage")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// PageInfo under an imported family's styles connection.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PageInfoData Deserialize_NonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("PageInfo".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                return new global::Quanero.Strawberry.GraphClient.State.PageInfoData(__typename: __typename, pageNum: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageNum")), pageSize: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageSize")), hasNextPage: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasNextPage")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional foundry of an InventoryFamily; when present, only name is read, and it is
        /// required.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.FoundryData? Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Foundry(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("Foundry".Equals(typename, global::System.StringComparison.Ordinal))
            {
                // Example: {"__typename":"Foundry","name":"X"} gives FoundryData with name X,
                // while {"__typename":"Foundry"} throws ArgumentNullException.
                return new global::Quanero.Strawberry.GraphClient.State.FoundryData(__typename: typename, name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Styles connection for InventoryFamily; it matches the imported-family one except for its
        /// _1 PageInfo helper.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? Deserialize_IGetVariationsMetaData_GetFamilies_Nodes_Styles_1(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("StyleConnection".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData>? nodes_1 = Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes"));
                global::Quanero.Strawberry.GraphClient.State.PageInfoData pageInfo_1 = Deserialize_NonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1(obj.GetPropertyOrNull("pageInfo"))!;
                return new global::Quanero.Strawberry.GraphClient.State.StyleConnectionData(__typename: __typename, totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")), nodes: nodes_1, pageInfo: pageInfo_1);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// PageInfo under an inventory family's styles connection, the last of the five PageInfo
        /// readers that behave identically.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PageInfoData Deserialize_NonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if ("PageInfo".Equals(typename, global::System.StringComparison.Ordinal))
            {
                string? __typename = typename;
                return new global::Quanero.Strawberry.GraphClient.State.PageInfoData(__typename: __typename, pageNum: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageNum")), pageSize: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageSize")), hasNextPage: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasNextPage")));
            }

            throw new global::System.NotSupportedException();
        }
    }
}
