using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient.State;

/// <summary>
/// A strongly-typed builder for operation results that processes
/// a json document into the specific result data representation.
/// </summary>
[GeneratedCode("StrawberryShake", "16.0.0.0")]
public class DeactivateFamiliesBuilder
    : OperationResultBuilder<IDeactivateFamiliesResult>
{
    private readonly ILeafValueParser<string, DeactivationType> _deactivationTypeParser;
    private readonly ILeafValueParser<string, ListType> _listTypeParser;
    private readonly ILeafValueParser<string, string> _iDParser;
    private readonly ILeafValueParser<string, string> _stringParser;
    private readonly ILeafValueParser<string, DateTimeOffset> _dateTimeParser;

    /// <summary>
    /// Initializes a new instance of <see cref="DeactivateFamiliesBuilder"/>.
    /// </summary>
    public DeactivateFamiliesBuilder(
        IOperationResultDataFactory<IDeactivateFamiliesResult> resultDataFactory,
        ISerializerResolver serializerResolver)
    {
        ResultDataFactory = resultDataFactory ??
            throw new ArgumentNullException(nameof(resultDataFactory));
        _deactivationTypeParser = serializerResolver.GetLeafValueParser<string, DeactivationType>("DeactivationType") ??
            throw new ArgumentException(
                "No serializer for type `DeactivationType` found.");
        _listTypeParser = serializerResolver.GetLeafValueParser<string, ListType>("ListType") ??
            throw new ArgumentException(
                "No serializer for type `ListType` found.");
        _iDParser = serializerResolver.GetLeafValueParser<string, string>("ID") ??
            throw new ArgumentException(
                "No serializer for type `ID` found.");
        _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ??
            throw new ArgumentException(
                "No serializer for type `String` found.");
        _dateTimeParser = serializerResolver.GetLeafValueParser<string, DateTimeOffset>("DateTime") ??
            throw new ArgumentException(
                "No serializer for type `DateTime` found.");
    }

    /// <summary>
    /// Gets a factory that generates the operation result data.
    /// </summary>
    protected override IOperationResultDataFactory<IDeactivateFamiliesResult> ResultDataFactory { get; }

    /// <summary>
    /// Processes the json document into a specific result data info.
    /// </summary>
    protected override IOperationResultDataInfo BuildData(JsonElement obj)
    {
        return new DeactivateFamiliesResultInfo(Deserialize_IDeactivateFamilies_DeactivateFamilies(obj.GetPropertyOrNull("deactivateFamilies")));

        DeactivateFamiliesResponseData? Deserialize_IDeactivateFamilies_DeactivateFamilies(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("DeactivateFamiliesResponse", global::System.StringComparison.Ordinal) == true)
            {
                return new DeactivateFamiliesResponseData(__typename: typename,errors: Deserialize_IDeactivateFamilies_DeactivateFamilies_ErrorsNonNullableArray(obj.GetPropertyOrNull("errors")),families: Deserialize_IDeactivateFamilies_DeactivateFamilies_Families(obj.GetPropertyOrNull("families")));
            }

            throw new NotSupportedException();
        }

        IReadOnlyList<ErrorDetailData>? Deserialize_IDeactivateFamilies_DeactivateFamilies_ErrorsNonNullableArray(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            List<ErrorDetailData> list_ErrorsNonNullableArray = [];

            foreach (JsonElement elm_ErrorsNonNullableArray in obj.Value.EnumerateArray())
            {
                list_ErrorsNonNullableArray.Add(Deserialize_NonNullableIDeactivateFamilies_DeactivateFamilies_Errors(elm_ErrorsNonNullableArray));
            }

            return list_ErrorsNonNullableArray;
        }

        ErrorDetailData? Deserialize_NonNullableIDeactivateFamilies_DeactivateFamilies_Errors(JsonElement? obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("ErrorDetail", global::System.StringComparison.Ordinal) == true)
            {
                return new ErrorDetailData(__typename: typename,code: Deserialize_NonNullableString(obj.GetPropertyOrNull("code")),field: Deserialize_String(obj.GetPropertyOrNull("field")),message: Deserialize_NonNullableString(obj.GetPropertyOrNull("message")));
            }

            throw new NotSupportedException();
        }

        string? Deserialize_NonNullableString(JsonElement? obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _stringParser.Parse(obj.Value.GetString());
        }

        string? Deserialize_String(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _stringParser.Parse(obj.Value.GetString());
        }

        FamilyConnectionData? Deserialize_IDeactivateFamilies_DeactivateFamilies_Families(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("FamilyConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new FamilyConnectionData(__typename: typename,nodes: Deserialize_IFamilyDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
            }

            throw new NotSupportedException();
        }

        IReadOnlyList<IFamilyData>? Deserialize_IFamilyDataNonNullableArray(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            List<IFamilyData> list_NonNullableIFamilyData = [];

            foreach (JsonElement elm_NonNullableIFamilyData in obj.Value.EnumerateArray())
            {
                list_NonNullableIFamilyData.Add(Deserialize_NonNullableIFamilyData(elm_NonNullableIFamilyData));
            }

            return list_NonNullableIFamilyData;
        }

        IFamilyData? Deserialize_NonNullableIFamilyData(JsonElement? obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("ImportedFamily", global::System.StringComparison.Ordinal) == true)
            {
                return new ImportedFamilyData(__typename: typename);
            }

            if (typename?.Equals("InventoryFamily", global::System.StringComparison.Ordinal) == true)
            {
                return new InventoryFamilyData(__typename: typename,id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),styles: Deserialize_IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles(obj.GetPropertyOrNull("styles")),activatedStatus: Deserialize_IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus(obj.GetPropertyOrNull("activatedStatus")));
            }

            throw new NotSupportedException();
        }

        ActivatedStatusData? Deserialize_IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new ActivatedStatusData(__typename: typename,activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")),activatedOn: Deserialize_DateTimeOffset(obj.GetPropertyOrNull("activatedOn")),deactivatedOn: Deserialize_DateTimeOffset(obj.GetPropertyOrNull("deactivatedOn")));
            }

            throw new NotSupportedException();
        }

        DateTimeOffset? Deserialize_DateTimeOffset(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _dateTimeParser.Parse(obj.Value.GetString());
        }

        StyleConnectionData? Deserialize_IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("StyleConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new StyleConnectionData(__typename: typename,nodes: Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
            }

            throw new NotSupportedException();
        }

        IReadOnlyList<IStyleData>? Deserialize_IStyleDataNonNullableArray(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            List<IStyleData> list_NonNullableIStyleData = [];

            foreach (JsonElement elm_NonNullableIStyleData in obj.Value.EnumerateArray())
            {
                list_NonNullableIStyleData.Add(Deserialize_NonNullableIStyleData(elm_NonNullableIStyleData));
            }

            return list_NonNullableIStyleData;
        }

        IStyleData? Deserialize_NonNullableIStyleData(JsonElement? obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("ImportedStyle", global::System.StringComparison.Ordinal) == true)
            {
                return new ImportedStyleData(__typename: typename);
            }

            if (typename?.Equals("InventoryStyle", global::System.StringComparison.Ordinal) == true)
            {
                return new InventoryStyleData(__typename: typename,id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),variations: Deserialize_IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations(obj.GetPropertyOrNull("variations")));
            }

            throw new NotSupportedException();
        }

        VariationConnectionData? Deserialize_IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
            {
                return new VariationConnectionData(__typename: typename,nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
            }

            throw new NotSupportedException();
        }

        IReadOnlyList<IVariationData>? Deserialize_IVariationDataNonNullableArray(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            List<IVariationData> list_NonNullableIVariationData = [];

            foreach (JsonElement elm_NonNullableIVariationData in obj.Value.EnumerateArray())
            {
                list_NonNullableIVariationData.Add(Deserialize_NonNullableIVariationData(elm_NonNullableIVariationData));
            }

            return list_NonNullableIVariationData;
        }

        IVariationData? Deserialize_NonNullableIVariationData(JsonElement? obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("ImportedDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new ImportedDesktopVariationData(__typename: typename);
            }

            if (typename?.Equals("ImportedWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new ImportedWebVariationData(__typename: typename);
            }

            if (typename?.Equals("InventoryDesktopVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new InventoryDesktopVariationData(__typename: typename,md5: Deserialize_String(obj.GetPropertyOrNull("md5")),id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),activatedStatus: Deserialize_IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(obj.GetPropertyOrNull("activatedStatus")));
            }

            if (typename?.Equals("InventoryWebVariation", global::System.StringComparison.Ordinal) == true)
            {
                return new InventoryWebVariationData(__typename: typename);
            }

            throw new NotSupportedException();
        }

        ActivatedStatusData? Deserialize_IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("ActivatedStatus", global::System.StringComparison.Ordinal) == true)
            {
                return new ActivatedStatusData(__typename: typename,activationState: Deserialize_NonNullableString(obj.GetPropertyOrNull("activationState")));
            }

            throw new NotSupportedException();
        }
    } // BuildData
}
