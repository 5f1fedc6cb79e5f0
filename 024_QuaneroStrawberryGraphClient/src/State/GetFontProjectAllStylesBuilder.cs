/*
 * Turns a JSON query payload into a tree of data records whose root is a
 * GetFontProjectAllStylesResultInfo. BuildData takes the getAsset property and passes it down a
 * chain of private Deserialize_ methods, one per level: the asset, its family connection and page
 * info, the families, their styles, each style's variations, and the small objects beneath them.
 * Each object level branches on the __typename string, compared ordinally, and builds the matching
 * record or throws NotSupportedException for any other name. Scalar and enum values go through
 * leaf parsers that the constructor resolves once and every call then shares. A required value
 * that is absent or JSON null throws ArgumentNullException and aborts the whole build, while
 * optional values and lists come back as null.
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
    /// The base OperationResultBuilder reaches this class through BuildData and the
    /// ResultDataFactory property. BuildData and its helpers write no fields, so one call leaves
    /// nothing behind that a later call would see.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetFontProjectAllStylesBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult>
    {
        /// <summary>
        /// Each parser field is looked up by its schema type name in the constructor. All twelve
        /// must resolve, or the builder is never created.
        /// </summary>
        private readonly ILeafValueParser<string, AssetType> _assetTypeParser;
        private readonly ILeafValueParser<string, FacetType> _facetTypeParser;
        private readonly ILeafValueParser<string, SharingType> _sharingTypeParser;
        private readonly ILeafValueParser<string, SortOrder> _sortOrderParser;
        /// <summary>
        /// Turns a string into the ImportScope enum. Only Deserialize_ImportScope uses it, for
        /// imported desktop variations.
        /// </summary>
        private readonly ILeafValueParser<string, ImportScope> _importScopeParser;
        /// <summary>
        /// Turns each string in a style's accesses list into a BYOFFontAccess value.
        /// </summary>
        private readonly ILeafValueParser<string, BYOFFontAccess> _bYOFFontAccessParser;
        /// <summary>
        /// Turns a string into a Guid, for the globalCustomerId and variationIdentifier fields of
        /// desktop variations.
        /// </summary>
        private readonly ILeafValueParser<string, global::System.Guid> _uUIDParser;
        private readonly ILeafValueParser<string, string> _iDParser;
        /// <summary>
        /// Takes an already-typed bool rather than a string, because the boolean helpers read the
        /// JSON value with GetBoolean before parsing. Both the required and the optional boolean
        /// helpers share it.
        /// </summary>
        private readonly ILeafValueParser<bool, bool> _booleanParser;
        /// <summary>
        /// Shared by Deserialize_NonNullableString and Deserialize_String, so every text field,
        /// required or optional, passes through the same parser.
        /// </summary>
        private readonly ILeafValueParser<string, string> _stringParser;
        /// <summary>
        /// Turns the JSON string of an expiryDate into a DateTimeOffset.
        /// </summary>
        private readonly ILeafValueParser<string, global::System.DateTimeOffset> _dateTimeParser;
        /// <summary>
        /// Takes an int already read with GetInt32. Both the required and the optional integer
        /// helpers use it.
        /// </summary>
        private readonly ILeafValueParser<int, int> _intParser;

        /// <summary>
        /// Checks the factory first, then resolves the parsers in the order the fields are
        /// declared. The first lookup that returns null throws an ArgumentException naming that
        /// type. For example, a resolver without "DateTime" passes the first ten lookups and fails
        /// on the eleventh, so neither the Int nor the DateTime field is ever set.
        /// </summary>
        public GetFontProjectAllStylesBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult> resultDataFactory
            , global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // A null factory is rejected here with ArgumentNullException carrying the parameter
            // name, before any parser is looked up.
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            // The string key must match the name under which the resolver registered the
            // serializer. The two type arguments give the wire type and the runtime type, here a
            // string in and an AssetType out.
            _assetTypeParser = serializerResolver.GetLeafValueParser<string, global::Quanero.Strawberry.GraphClient.AssetType>("AssetType") ?? throw new global::System.ArgumentException("No serializer for type `AssetType` found.");
            _facetTypeParser = serializerResolver.GetLeafValueParser<string, global::Quanero.Strawberry.GraphClient.FacetType>("FacetType") ?? throw new global::System.ArgumentException("No serializer for type `FacetType` found.");
            _sharingTypeParser = serializerResolver.GetLeafValueParser<string, global::Quanero.Strawberry.GraphClient.SharingType>("SharingType") ?? throw new global::System.ArgumentException("No serializer for type `SharingType` found.");
            _sortOrderParser = serializerResolver.GetLeafValueParser<string, global::Quanero.Strawberry.GraphClient.SortOrder>("SortOrder") ?? throw new global::System.ArgumentException("No serializer for type `SortOrder` found.");
            _importScopeParser = serializerResolver.GetLeafValueParser<string, global::Quanero.Strawberry.GraphClient.ImportScope>("ImportScope") ?? throw new global::System.ArgumentException("No serializer for type `ImportScope` found.");
            _bYOFFontAccessParser = serializerResolver.GetLeafValueParser<string, global::Quanero.Strawberry.GraphClient.BYOFFontAccess>("BYOFFontAccess") ?? throw new global::System.ArgumentException("No serializer for type `BYOFFontAccess` found.");
            _uUIDParser = serializerResolver.GetLeafValueParser<string, global::System.Guid>("UUID") ?? throw new global::System.ArgumentException("No serializer for type `UUID` found.");
            _iDParser = serializerResolver.GetLeafValueParser<string, string>("ID") ?? throw new global::System.ArgumentException("No serializer for type `ID` found.");
            // The Boolean and Int lookups ask for parsers whose input is already a bool or int,
            // not a string. This matches the typed JsonElement reads done in the helpers further
            // down.
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new global::System.ArgumentException("No serializer for type `Boolean` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new global::System.ArgumentException("No serializer for type `String` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<string, global::System.DateTimeOffset>("DateTime") ?? throw new global::System.ArgumentException("No serializer for type `DateTime` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new global::System.ArgumentException("No serializer for type `Int` found.");
        }

        /// <summary>
        /// Set once in the constructor and never null afterwards. The override hands the factory to
        /// the base builder.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult> ResultDataFactory { get; }

        /// <summary>
        /// Reads only the getAsset property of the given element and wraps the resulting asset
        /// record in the result info. Because getAsset goes through the required-asset helper, a
        /// payload where it is missing or null throws ArgumentNullException instead of producing
        /// info with a null asset.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            return new GetFontProjectAllStylesResultInfo(
                Deserialize_NonNullableILibraryAssetData(obj.GetPropertyOrNull("getAsset")));
        }

        /// <summary>
        /// Reads the required asset object and chooses a record type from its __typename. Four
        /// names are recognised, and only FontProject reads any fields beyond the name itself. For
        /// example, {"__typename":"Folder","id":"x"} yields a FolderData whose id is still null,
        /// because the Folder branch never reads id.
        /// </summary>
        private ILibraryAssetData Deserialize_NonNullableILibraryAssetData(global::System.Text.Json.JsonElement? obj)
        {
            // A property that GetPropertyOrNull did not find arrives with no value. For a required
            // asset that is an error, not an empty result.
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            // An explicit JSON null is treated the same as an absent property, so "getAsset": null
            // also throws.
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // GetProperty throws KeyNotFoundException when __typename is missing, and GetString
            // throws InvalidOperationException when it is not a string. Every object level
            // therefore depends on the payload carrying __typename.
            string typename = obj.Value.GetProperty("__typename").GetString()!;
            // The comparison is ordinal and case-sensitive, so "folder" does not match "Folder"
            // and falls through to NotSupportedException.
            if (typename?.Equals("Folder", global::System.StringComparison.Ordinal) == true)
            {
                // Only the type name is kept. id, name, assetType and classification are set to
                // null without looking at the JSON, so any such values in the payload are dropped.
                return new FolderData(
                    __typename: typename,
                    id: null,
                    name: null,
                    assetType: null,
                    classification: null);
            }

            if (typename?.Equals("FontList", global::System.StringComparison.Ordinal) == true)
            {
                // FontList is handled exactly like Folder: only the type name is kept and every
                // other field is null.
                return new FontListData(
                    __typename: typename,
                    id: null,
                    name: null,
                    assetType: null,
                    classification: null);
            }

            // id and name are required strings, and families is optional. The named arguments run
            // top to bottom, so a missing id throws before name or families are read. assetType,
            // facetTypes and both language-support lists are always null on this path.
            if (typename?.Equals("FontProject", global::System.StringComparison.Ordinal) == true)
            {
                return new FontProjectData(
                    __typename: typename,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    assetType: null,
                    facetTypes: null,
                    languageSupports: null,
                    scriptLanguageSupports: null,
                    families: Deserialize_IGetFontProjectAllStyles_GetAsset_Families(obj.GetPropertyOrNull("families")));
            }

            if (typename?.Equals("WebProject", global::System.StringComparison.Ordinal) == true)
            {
                // WebProject is handled exactly like Folder and FontList: only the type name is
                // kept.
                return new WebProjectData(
                    __typename: typename,
                    id: null,
                    name: null,
                    assetType: null,
                    classification: null);
            }

            // Any other type name, including a valid one with different casing, throws
            // NotSupportedException with no message.
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads a required text field. Absent or null throws ArgumentNullException; otherwise the
        /// raw string goes through the String parser.
        /// </summary>
        private string Deserialize_NonNullableString(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // The null-forgiving operator only quiets nullable analysis; it adds no runtime check.
            // GetString throws InvalidOperationException for a non-string value, for example "id":
            // 5.
            return _stringParser.Parse(obj.Value.GetString())!;
        }

        /// <summary>
        /// Reads the optional families connection of a font project. Absent or null gives null, so
        /// a project payload without families still builds, with families set to null.
        /// </summary>
        private FamilyConnectionData Deserialize_IGetFontProjectAllStyles_GetAsset_Families(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            // totalCount and pageInfo are required and nodes is optional. The connection's own
            // pageNum and pageSize are set to null, because the paging numbers are read inside
            // pageInfo instead.
            if (typename?.Equals("FamilyConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new FamilyConnectionData(
                    __typename: typename,
                    totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
                    pageInfo: Deserialize_NonNullableIGetFontProjectAllStyles_GetAsset_Families_PageInfo(obj.GetPropertyOrNull("pageInfo")),
                    nodes: Deserialize_IFamilyDataNonNullableArray(obj.GetPropertyOrNull("nodes")),
                    pageNum: null,
                    pageSize: null);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads a required integer, such as a totalCount or a classification weight. Absent or
        /// null throws ArgumentNullException.
        /// </summary>
        private int Deserialize_NonNullableInt32(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // GetInt32 throws FormatException when the number does not fit an Int32 or has a
            // fraction. For example, 3000000000 or 1.5 fails here before the parser sees it.
            return _intParser.Parse(obj.Value.GetInt32());
        }

        /// <summary>
        /// Reads the required page info of the families connection. All three members are required,
        /// so {"__typename":"PageInfo","pageNum":2,"pageSize":50} throws ArgumentNullException when
        /// it reaches hasNextPage.
        /// </summary>
        private PageInfoData Deserialize_NonNullableIGetFontProjectAllStyles_GetAsset_Families_PageInfo(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("PageInfo", global::System.StringComparison.Ordinal) == true)
            {
                // The arguments are read in order: pageNum, then pageSize, then hasNextPage. The
                // first of them that is missing decides which read throws.
                return new PageInfoData(
                    __typename: typename,
                    pageNum: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageNum")),
                    pageSize: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageSize")),
                    hasNextPage: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasNextPage")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads a required boolean. GetBoolean accepts only JSON true or false, so the string
        /// "true" throws InvalidOperationException.
        /// </summary>
        private bool Deserialize_NonNullableBoolean(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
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
        /// Reads the optional nodes list of families. A missing or null list gives null, while []
        /// gives an empty list, so callers can tell the two apart. Elements keep their JSON order.
        /// </summary>
        private IReadOnlyList<IFamilyData> Deserialize_IFamilyDataNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var families =
                new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IFamilyData>();
            // EnumerateArray throws InvalidOperationException if nodes is an object or scalar
            // rather than an array.
            foreach (global::System.Text.Json.JsonElement child in obj.Value.EnumerateArray())
            {

                // Each element is required: a list such as [null] throws ArgumentNullException and
                // the whole build fails. One bad element therefore loses every family in the list,
                // not just that one.
                families.Add(Deserialize_NonNullableIFamilyData(child));
            }
            return families;
        }

        /// <summary>
        /// Reads one family node. ImportedFamily and InventoryFamily read the same four fields, but
        /// each goes through its own helpers for styles and foundry. Those helpers apply identical
        /// rules.
        /// </summary>
        private IFamilyData Deserialize_NonNullableIFamilyData(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ImportedFamily", global::System.StringComparison.Ordinal) == true)
            {
                // id and name are required, while styles and foundry are optional and may come
                // back null.
                return new ImportedFamilyData(
                    __typename: typename,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    styles: Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles(obj.GetPropertyOrNull("styles")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    foundry: Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry(obj.GetPropertyOrNull("foundry")));
            }

            if (typename?.Equals("InventoryFamily", global::System.StringComparison.Ordinal) == true)
            {
                // Like the ImportedFamily branch, except that classification is set to null and
                // styles and foundry go through the _1 helpers.
                return new InventoryFamilyData(
                    __typename: typename,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    styles: Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_1(obj.GetPropertyOrNull("styles")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    foundry: Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_1(obj.GetPropertyOrNull("foundry")),
                    classification: null);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an ImportedFamily's optional foundry. When the foundry is present its name is
        /// required, so {"__typename":"Foundry"} throws while "foundry": null yields null.
        /// </summary>
        private FoundryData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("Foundry", global::System.StringComparison.Ordinal) == true)
            {
                return new FoundryData(
                    __typename: typename,
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an ImportedFamily's optional style connection. totalCount is required and nodes is
        /// optional. The styles list helper is shared with the inventory path.
        /// </summary>
        private StyleConnectionData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("StyleConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new StyleConnectionData(
                    __typename: typename,
                    totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
                    nodes: Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an optional list of styles with the same rules as the family list: null stays
        /// null, [] becomes empty, and a null element throws.
        /// </summary>
        private IReadOnlyList<IStyleData> Deserialize_IStyleDataNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var styles =
                new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IStyleData>();
            foreach (global::System.Text.Json.JsonElement child in obj.Value.EnumerateArray())
            {

                // Styles are read in order, each through the required-style helper. That helper
                // chooses the record type from each element's own __typename, not from the kind of
                // family that holds the list.
                styles.Add(Deserialize_NonNullableIStyleData(child));
            }
            return styles;
        }

        /// <summary>
        /// Reads one style node. ImportedStyle and InventoryStyle both read id, name, variations
        /// and classification through their own helpers. Only ImportedStyle reads
        /// accessRequestStatus, and hasReader is null for both.
        /// </summary>
        private IStyleData Deserialize_NonNullableIStyleData(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ImportedStyle", global::System.StringComparison.Ordinal) == true)
            {
                // accessRequestStatus and classification are optional, so a style payload without
                // them still builds with those fields set to null.
                return new ImportedStyleData(
                    __typename: typename,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    variations: Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations(obj.GetPropertyOrNull("variations")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    accessRequestStatus: Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus(obj.GetPropertyOrNull("accessRequestStatus")),
                    classification: Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification(obj.GetPropertyOrNull("classification")),
                    hasReader: null);
            }

            if (typename?.Equals("InventoryStyle", global::System.StringComparison.Ordinal) == true)
            {
                // accessRequestStatus, hasReader and adobeBfSVGGlyphs are set to null without
                // reading the JSON, even if the payload contains them.
                return new InventoryStyleData(
                    __typename: typename,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    variations: Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_1(obj.GetPropertyOrNull("variations")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    classification: Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_1(obj.GetPropertyOrNull("classification")),
                    accessRequestStatus: null,
                    hasReader: null,
                    adobeBfSVGGlyphs: null);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an ImportedStyle's optional access status. Both members are optional, so
        /// {"__typename":"AccessRequestStatus"} gives a record whose accesses and isAccessRequested
        /// are both null.
        /// </summary>
        private AccessRequestStatusData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("AccessRequestStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new AccessRequestStatusData(
                    __typename: typename,
                    accesses: Deserialize_BYOFFontAccessNonNullableArray(obj.GetPropertyOrNull("accesses")),
                    isAccessRequested: Deserialize_Boolean(obj.GetPropertyOrNull("isAccessRequested")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an optional list of access enum values. A null or missing list gives null, and
        /// each element must be a non-null string for the BYOFFontAccess parser.
        /// </summary>
        private IReadOnlyList<BYOFFontAccess> Deserialize_BYOFFontAccessNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var accesses =
                new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.BYOFFontAccess>();
            foreach (global::System.Text.Json.JsonElement child in obj.Value.EnumerateArray())
            {

                accesses.Add(Deserialize_NonNullableBYOFFontAccess(child));
            }
            return accesses;
        }

        /// <summary>
        /// Reads one access value as a string and hands it to the BYOFFontAccess parser to turn
        /// into the enum.
        /// </summary>
        private BYOFFontAccess Deserialize_NonNullableBYOFFontAccess(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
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
        /// Optional boolean: absent or null gives null, so false and "not sent" stay distinct.
        /// GetBoolean still throws for non-boolean JSON.
        /// </summary>
        private bool? Deserialize_Boolean(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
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
        /// Reads an ImportedStyle's optional classification. When present, weight (an integer) and
        /// stretch and style (strings) are all required. For example, a classification with weight
        /// 400 but no style throws ArgumentNullException.
        /// </summary>
        private ClassificationInfoData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ClassificationInfo", global::System.StringComparison.Ordinal) == true)
            {
                return new ClassificationInfoData(
                    __typename: typename,
                    weight: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("weight")),
                    stretch: Deserialize_NonNullableString(obj.GetPropertyOrNull("stretch")),
                    style: Deserialize_NonNullableString(obj.GetPropertyOrNull("style")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an ImportedStyle's optional variation connection. Only nodes is read, and
        /// totalCount is always null here.
        /// </summary>
        private VariationConnectionData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new VariationConnectionData(
                    __typename: typename,
                    nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")),
                    totalCount: null);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an optional list of variation nodes. Every VariationConnection helper calls this
        /// one, so all style kinds parse variations the same way.
        /// </summary>
        private IReadOnlyList<IVariationData> Deserialize_IVariationDataNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var variations =
                new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IVariationData>();
            foreach (global::System.Text.Json.JsonElement child in obj.Value.EnumerateArray())
            {

                variations.Add(Deserialize_NonNullableIVariationData(child));
            }
            return variations;
        }

        /// <summary>
        /// Reads one variation node and branches on four type names. Desktop variations require
        /// name and id and read many optional scalars. Web variations read nothing beyond the type
        /// name.
        /// </summary>
        private IVariationData Deserialize_NonNullableIVariationData(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ImportedDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                // length is set to null without being read. importScope is parsed only on this
                // branch, and activatedStatus goes through the first ActivatedStatus helper.
                return new ImportedDesktopVariationData(
                    __typename: typename,
                    md5: Deserialize_String(obj.GetPropertyOrNull("md5")),
                    psName: Deserialize_String(obj.GetPropertyOrNull("psName")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    length: null,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    pimId: Deserialize_String(obj.GetPropertyOrNull("pimId")),
                    fontSenseId: Deserialize_String(obj.GetPropertyOrNull("fontSenseId")),
                    format: Deserialize_String(obj.GetPropertyOrNull("format")),
                    version: Deserialize_String(obj.GetPropertyOrNull("version")),
                    glyphCount: Deserialize_Int32(obj.GetPropertyOrNull("glyphCount")),
                    variety: Deserialize_String(obj.GetPropertyOrNull("variety")),
                    upgradeNote: Deserialize_String(obj.GetPropertyOrNull("upgradeNote")),
                    materialNumber: Deserialize_String(obj.GetPropertyOrNull("materialNumber")),
                    isCustom: Deserialize_Boolean(obj.GetPropertyOrNull("isCustom")),
                    globalCustomerId: Deserialize_Guid(obj.GetPropertyOrNull("globalCustomerId")),
                    channel: Deserialize_String(obj.GetPropertyOrNull("channel")),
                    expiryDate: Deserialize_DateTimeOffset(obj.GetPropertyOrNull("expiryDate")),
                    activatedStatus: Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(obj.GetPropertyOrNull("activatedStatus")),
                    isUnavailable: Deserialize_Boolean(obj.GetPropertyOrNull("isUnavailable")),
                    importScope: Deserialize_ImportScope(obj.GetPropertyOrNull("importScope")));
            }

            if (typename?.Equals("ImportedWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                // Only the type name is kept for an imported web variation.
                return new ImportedWebVariationData(
                    __typename: typename);
            }

            if (typename?.Equals("InventoryDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                // Reads the same fields as the imported desktop branch plus two typographic names,
                // variationIdentifier and versionSequence. postscriptName and importScope are set
                // to null even though psName is read.
                return new InventoryDesktopVariationData(
                    __typename: typename,
                    md5: Deserialize_String(obj.GetPropertyOrNull("md5")),
                    psName: Deserialize_String(obj.GetPropertyOrNull("psName")),
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                    length: null,
                    id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                    pimId: Deserialize_String(obj.GetPropertyOrNull("pimId")),
                    fontSenseId: Deserialize_String(obj.GetPropertyOrNull("fontSenseId")),
                    format: Deserialize_String(obj.GetPropertyOrNull("format")),
                    version: Deserialize_String(obj.GetPropertyOrNull("version")),
                    glyphCount: Deserialize_Int32(obj.GetPropertyOrNull("glyphCount")),
                    variety: Deserialize_String(obj.GetPropertyOrNull("variety")),
                    upgradeNote: Deserialize_String(obj.GetPropertyOrNull("upgradeNote")),
                    materialNumber: Deserialize_String(obj.GetPropertyOrNull("materialNumber")),
                    isCustom: Deserialize_Boolean(obj.GetPropertyOrNull("isCustom")),
                    globalCustomerId: Deserialize_Guid(obj.GetPropertyOrNull("globalCustomerId")),
                    typographicSubFamilyName: Deserialize_String(obj.GetPropertyOrNull("typographicSubFamilyName")),
                    typographyFamilyName: Deserialize_String(obj.GetPropertyOrNull("typographyFamilyName")),
                    channel: Deserialize_String(obj.GetPropertyOrNull("channel")),
                    expiryDate: Deserialize_DateTimeOffset(obj.GetPropertyOrNull("expiryDate")),
                    variationIdentifier: Deserialize_Guid(obj.GetPropertyOrNull("variationIdentifier")),
                    versionSequence: Deserialize_Int32(obj.GetPropertyOrNull("versionSequence")),
                    activatedStatus: Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_1(obj.GetPropertyOrNull("activatedStatus")),
                    isUnavailable: Deserialize_Boolean(obj.GetPropertyOrNull("isUnavailable")),
                    postscriptName: null,
                    importScope: null);
            }

            if (typename?.Equals("InventoryWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                // Every field except the type name is null here, so required-field checks never
                // apply to inventory web variations.
                return new InventoryWebVariationData(
                    __typename: typename,
                    md5: null,
                    psName: null,
                    name: null,
                    length: null,
                    id: null,
                    pimId: null,
                    fontSenseId: null,
                    format: null,
                    version: null,
                    glyphCount: null);
            }

            // An unknown variation type name aborts the whole result, not just this element.
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional text field: absent or null gives null, and any other string goes through the
        /// String parser.
        /// </summary>
        private string Deserialize_String(global::System.Text.Json.JsonElement? obj)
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
        /// Optional integer, used for glyphCount and versionSequence. A value outside the Int32
        /// range still throws FormatException in GetInt32.
        /// </summary>
        private int? Deserialize_Int32(global::System.Text.Json.JsonElement? obj)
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
        /// Optional Guid, read as a JSON string and converted by the UUID parser. Absent or null
        /// gives null.
        /// </summary>
        private global::System.Guid? Deserialize_Guid(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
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
        /// Optional timestamp, read as a JSON string and converted by the DateTime parser into a
        /// DateTimeOffset.
        /// </summary>
        private global::System.DateTimeOffset? Deserialize_DateTimeOffset(global::System.Text.Json.JsonElement? obj)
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
        /// Reads an imported desktop variation's optional activation status. When present,
        /// activationState is a required string and is kept as text, not turned into an enum.
        /// </summary>
        private ActivatedStatusData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new ActivatedStatusData(
                    __typename: typename,
                    activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional ImportScope, read as a string and converted by its parser. Absent or null gives
        /// null.
        /// </summary>
        private ImportScope? Deserialize_ImportScope(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            return _importScopeParser.Parse(obj.Value.GetString());
        }

        /// <summary>
        /// Reads an InventoryDesktopVariation's activation status with the same rules as the
        /// imported one: optional object, required activationState.
        /// </summary>
        private ActivatedStatusData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_1(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new ActivatedStatusData(
                    __typename: typename,
                    activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an InventoryStyle's optional classification. It has the same required weight,
        /// stretch and style as the ImportedStyle version.
        /// </summary>
        private ClassificationInfoData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_1(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ClassificationInfo", global::System.StringComparison.Ordinal) == true)
            {
                return new ClassificationInfoData(
                    __typename: typename,
                    weight: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("weight")),
                    stretch: Deserialize_NonNullableString(obj.GetPropertyOrNull("stretch")),
                    style: Deserialize_NonNullableString(obj.GetPropertyOrNull("style")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an InventoryStyle's optional variation connection. It uses the shared variation
        /// list helper, so an inventory style's nodes may hold imported as well as inventory
        /// variations.
        /// </summary>
        private VariationConnectionData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_1(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new VariationConnectionData(
                    __typename: typename,
                    nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")),
                    totalCount: null);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Same rules as the other ActivatedStatus helpers: absent or null gives null,
        /// ActivatedStatus gives a record with a required activationState, and any other name
        /// throws.
        /// </summary>
        private ActivatedStatusData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_2(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new ActivatedStatusData(
                    __typename: typename,
                    activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds an ActivatedStatusData by the same checks as the helpers above. The returned
        /// record holds only the type name and activationState.
        /// </summary>
        private ActivatedStatusData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_3(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new ActivatedStatusData(
                    __typename: typename,
                    activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an InventoryFamily's optional foundry. When present, its name is required, just as
        /// for imported families.
        /// </summary>
        private FoundryData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_1(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("Foundry", global::System.StringComparison.Ordinal) == true)
            {
                return new FoundryData(
                    __typename: typename,
                    name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an InventoryFamily's optional style connection. It goes through the shared style
        /// list helper, so an inventory family's nodes may still contain ImportedStyle entries,
        /// chosen by their own __typename.
        /// </summary>
        private StyleConnectionData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_1(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("StyleConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new StyleConnectionData(
                    __typename: typename,
                    totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
                    nodes: Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Same shape as the first access status helper: both members optional, and an unknown type
        /// name throws NotSupportedException.
        /// </summary>
        private AccessRequestStatusData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_1(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("AccessRequestStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new AccessRequestStatusData(
                    __typename: typename,
                    accesses: Deserialize_BYOFFontAccessNonNullableArray(obj.GetPropertyOrNull("accesses")),
                    isAccessRequested: Deserialize_Boolean(obj.GetPropertyOrNull("isAccessRequested")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Same required weight, stretch and style as the other classification helpers, each read
        /// in that order.
        /// </summary>
        private ClassificationInfoData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_2(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ClassificationInfo", global::System.StringComparison.Ordinal) == true)
            {
                return new ClassificationInfoData(
                    __typename: typename,
                    weight: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("weight")),
                    stretch: Deserialize_NonNullableString(obj.GetPropertyOrNull("stretch")),
                    style: Deserialize_NonNullableString(obj.GetPropertyOrNull("style")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Reads an optional VariationConnection through the shared variation list helper, with
        /// totalCount left null.
        /// </summary>
        private VariationConnectionData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_2(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new VariationConnectionData(
                    __typename: typename,
                    nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")),
                    totalCount: null);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional ActivatedStatus object whose activationState, when the object is present, must
        /// be a non-null string.
        /// </summary>
        private ActivatedStatusData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_4(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new ActivatedStatusData(
                    __typename: typename,
                    activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Same checks as the other ActivatedStatus helpers, returning null for an absent or null
        /// object.
        /// </summary>
        private ActivatedStatusData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_5(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new ActivatedStatusData(
                    __typename: typename,
                    activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional ClassificationInfo with required weight, stretch and style; any other type name
        /// throws.
        /// </summary>
        private ClassificationInfoData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_3(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ClassificationInfo", global::System.StringComparison.Ordinal) == true)
            {
                return new ClassificationInfoData(
                    __typename: typename,
                    weight: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("weight")),
                    stretch: Deserialize_NonNullableString(obj.GetPropertyOrNull("stretch")),
                    style: Deserialize_NonNullableString(obj.GetPropertyOrNull("style")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional VariationConnection whose nodes come from the shared variation list helper;
        /// totalCount is always null.
        /// </summary>
        private VariationConnectionData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_3(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new VariationConnectionData(
                    __typename: typename,
                    nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")),
                    totalCount: null);
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional ActivatedStatus object, read with the same rules as the helpers above.
        /// </summary>
        private ActivatedStatusData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_6(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new ActivatedStatusData(
                    __typename: typename,
                    activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional ActivatedStatus object with a required activationState. An unknown type name
        /// throws NotSupportedException.
        /// </summary>
        private ActivatedStatusData Deserialize_IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_7(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string typename = obj.Value.GetProperty("__typename").GetString()!;
            if (typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new ActivatedStatusData(
                    __typename: typename,
                    activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")));
            }

            throw new global::System.NotSupportedException();
        }
    }
}
