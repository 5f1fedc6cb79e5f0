using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using Quanero.Strawberry.GraphClient;
#nullable enable
namespace Quanero.Strawberry.GraphClient.State
{
    /// <inheritdoc />
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetFamilyFontVariationsBuilder : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult>
    {
    /// <inheritdoc />
    public GetFamilyFontVariationsBuilder(global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult> resultDataFactory, global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
    {
        this.ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException("resultDataFactory");
        this._listTypeParser = serializerResolver.GetLeafValueParser<string, ListType>("ListType") ?? throw new System.ArgumentException("No serializer for type `ListType` found.");
        this._booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new System.ArgumentException("No serializer for type `Boolean` found.");
        this._stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new System.ArgumentException("No serializer for type `String` found.");
        this._iDParser = serializerResolver.GetLeafValueParser<string, string>("ID") ?? throw new System.ArgumentException("No serializer for type `ID` found.");
        this._intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new System.ArgumentException("No serializer for type `Int` found.");
    }
    private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, ListType> _listTypeParser;
    private readonly global::StrawberryShake.Serialization.ILeafValueParser<bool, bool> _booleanParser;
    private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, string> _stringParser;
    private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, string> _iDParser;
    private readonly global::StrawberryShake.Serialization.ILeafValueParser<int, int> _intParser;
    /// <inheritdoc />
    protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult> ResultDataFactory { get; }
    /// <inheritdoc />
    protected override global::StrawberryShake.IOperationResultDataInfo BuildData(JsonElement obj)
    {
        return new global::Quanero.Strawberry.GraphClient.State.GetFamilyFontVariationsResultInfo(Deserialize_NonNullableIGetFamilyFontVariations_GetFamilies(obj.GetPropertyOrNull("getFamilies")));
    }

    private global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData Deserialize_NonNullableIGetFamilyFontVariations_GetFamilies(JsonElement? obj)
    {
        if (obj == null)
        {
            throw new System.ArgumentNullException();
        }

        string? typename;
        JsonElement r0 = (JsonElement) obj;
        if (r0.ValueKind == JsonValueKind.Null)
        {
            throw new System.ArgumentNullException();
        }

        r0 = (JsonElement) obj;
        r0 = r0.GetProperty("__typename");
        typename = r0.GetString();

        if (typename?.Equals("FamilyConnection", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData(__typename: typename,
            totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
            pageInfo: Deserialize_NonNullableIGetFamilyFontVariations_GetFamilies_PageInfo(obj.GetPropertyOrNull("pageInfo")),
            nodes: Deserialize_IFamilyDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
        }

        throw new global::System.NotSupportedException();
    }

    private int Deserialize_NonNullableInt32(JsonElement? obj)
    {
        if (obj == null)
        {
            throw new System.ArgumentNullException();
        }

        if (((JsonElement) obj).ValueKind == JsonValueKind.Null)
        {
            throw new System.ArgumentNullException();
        }

        return _intParser.Parse(((JsonElement) obj).GetInt32());
    }

    private global::Quanero.Strawberry.GraphClient.State.PageInfoData Deserialize_NonNullableIGetFamilyFontVariations_GetFamilies_PageInfo(JsonElement? obj)
    {
        if (obj == null)
        {
            throw new System.ArgumentNullException();
        }

        string? typename;
        JsonElement r0 = (JsonElement) obj;
        if (r0.ValueKind == JsonValueKind.Null)
        {
            throw new System.ArgumentNullException();
        }

        r0 = (JsonElement) obj;
        r0 = r0.GetProperty("__typename");
        typename = r0.GetString();

        if (typename?.Equals("PageInfo", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.PageInfoData(__typename: typename,
            pageNum: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageNum")),
            pageSize: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageSize")),
            hasNextPage: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasNextPage")));
        }

        throw new global::System.NotSupportedException();
    }

    private bool Deserialize_NonNullableBoolean(JsonElement? obj)
    {
        if (obj == null)
        {
            throw new System.ArgumentNullException();
        }

        if (((JsonElement) obj).ValueKind == JsonValueKind.Null)
        {
            throw new System.ArgumentNullException();
        }

        return _booleanParser.Parse(((JsonElement) obj).GetBoolean());
    }

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData>? Deserialize_IFamilyDataNonNullableArray(JsonElement? obj)
    {
        if (obj == null)
        {
            return null;
        }

        if (((JsonElement) obj).ValueKind == JsonValueKind.Null)
        {
            return null;
        }

        var list0 = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IFamilyData>();

        foreach (JsonElement element0 in ((JsonElement) obj).EnumerateArray())
        {
            list0.Add(Deserialize_NonNullableIFamilyData(element0));
        }

        return list0;
    }

    private global::Quanero.Strawberry.GraphClient.State.IFamilyData Deserialize_NonNullableIFamilyData(JsonElement? obj)
    {
        if (obj == null)
        {
            throw new System.ArgumentNullException();
        }

        string? typename;
        JsonElement r0 = (JsonElement) obj;
        if (r0.ValueKind == JsonValueKind.Null)
        {
            throw new System.ArgumentNullException();
        }

        r0 = (JsonElement) obj;
        r0 = r0.GetProperty("__typename");
        typename = r0.GetString();

        if (typename?.Equals("ImportedFamily", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData(__typename: typename,
            id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
            styles: Deserialize_IGetFamilyFontVariations_GetFamilies_Nodes_Styles(obj.GetPropertyOrNull("styles")));
        }

        if (typename?.Equals("InventoryFamily", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData(__typename: typename,
            id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
            styles: Deserialize_IGetFamilyFontVariations_GetFamilies_Nodes_Styles_1(obj.GetPropertyOrNull("styles")));
        }
        throw new global::System.NotSupportedException();
    }

    private string Deserialize_NonNullableString(JsonElement? obj)
    {
        if (obj == null)
        {
            throw new System.ArgumentNullException();
        }

        if (((JsonElement) obj).ValueKind == JsonValueKind.Null)
        {
            throw new System.ArgumentNullException();
        }

        return _iDParser.Parse(((JsonElement) obj).GetString());
    }

    private global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? Deserialize_IGetFamilyFontVariations_GetFamilies_Nodes_Styles(JsonElement? obj)
    {
        if (obj == null)
        {
            return null;
        }

        string? typename;
        JsonElement r0 = (JsonElement) obj;
        if (r0.ValueKind == JsonValueKind.Null)
        {
            return null;
        }

        r0 = (JsonElement) obj;
        r0 = r0.GetProperty("__typename");
        typename = r0.GetString();

        if (typename?.Equals("StyleConnection", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.StyleConnectionData(__typename: typename,
            totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
            nodes: Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
        }

        throw new global::System.NotSupportedException();
    }

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData>? Deserialize_IStyleDataNonNullableArray(JsonElement? obj)
    {
        if (obj == null)
        {
            return null;
        }

        if (((JsonElement) obj).ValueKind == JsonValueKind.Null)
        {
            return null;
        }

        var list0 = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IStyleData>();

        foreach (JsonElement element0 in ((JsonElement) obj).EnumerateArray())
        {
            list0.Add(Deserialize_NonNullableIStyleData(element0));
        }

        return list0;
    }

    private global::Quanero.Strawberry.GraphClient.State.IStyleData Deserialize_NonNullableIStyleData(JsonElement? obj)
    {
        if (obj == null)
        {
            throw new System.ArgumentNullException();
        }

        string? typename;
        JsonElement r0 = (JsonElement) obj;
        if (r0.ValueKind == JsonValueKind.Null)
        {
            throw new System.ArgumentNullException();
        }

        r0 = (JsonElement) obj;
        r0 = r0.GetProperty("__typename");
        typename = r0.GetString();

        if (typename?.Equals("ImportedStyle", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.ImportedStyleData(__typename: typename,
            id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
            variations: Deserialize_IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations(obj.GetPropertyOrNull("variations")));
        }

        if (typename?.Equals("InventoryStyle", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.InventoryStyleData(__typename: typename,
            id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
            variations: Deserialize_IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_1(obj.GetPropertyOrNull("variations")));
        }

        throw new global::System.NotSupportedException();
    }

    private global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? Deserialize_IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations(JsonElement? obj)
    {
        if (obj == null)
        {
            return null;
        }

        string? typename;
        JsonElement r0 = (JsonElement) obj;
        if (r0.ValueKind == JsonValueKind.Null)
        {
            return null;
        }

        r0 = (JsonElement) obj;
        r0 = r0.GetProperty("__typename");
        typename = r0.GetString();

        if (typename?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionData(__typename: typename,
            totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
            nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
        }

        throw new global::System.NotSupportedException();
    }

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? Deserialize_IVariationDataNonNullableArray(JsonElement? obj)
    {
        if (obj == null)
        {
            return null;
        }

        if (((JsonElement) obj).ValueKind == JsonValueKind.Null)
        {
            return null;
        }

        var list0 = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.IVariationData>();

        foreach (JsonElement element0 in ((JsonElement) obj).EnumerateArray())
        {
            list0.Add(Deserialize_NonNullableIVariationData(element0));
        }

        return list0;
    }

    private global::Quanero.Strawberry.GraphClient.State.IVariationData Deserialize_NonNullableIVariationData(JsonElement? obj)
    {
        if (obj == null)
        {
            throw new System.ArgumentNullException();
        }

        string? typename;
        JsonElement r0 = (JsonElement) obj;
        if (r0.ValueKind == JsonValueKind.Null)
        {
            throw new System.ArgumentNullException();
        }

        r0 = (JsonElement) obj;
        r0 = r0.GetProperty("__typename");
        typename = r0.GetString();

        if (typename?.Equals("ImportedDesktopVariation", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData(__typename: typename,
            md5: Deserialize_String(obj.GetPropertyOrNull("md5")),
            psName: Deserialize_String(obj.GetPropertyOrNull("psName")));
        }

        if (typename?.Equals("ImportedWebVariation", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData(__typename: typename);
        }

        if (typename?.Equals("InventoryDesktopVariation", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData(__typename: typename);
        }

        if (typename?.Equals("InventoryWebVariation", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData(__typename: typename);
        }

        throw new global::System.NotSupportedException();
    }

    private string? Deserialize_String(JsonElement? obj)
    {
        if (obj == null)
        {
            return null;
        }

        if (((JsonElement) obj).ValueKind == JsonValueKind.Null)
        {
            return null;
        }

        return _stringParser.Parse(((JsonElement) obj).GetString());
    }

    private global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? Deserialize_IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_1(JsonElement? obj)
    {
        if (obj == null)
        {
            return null;
        }

        string? typename;
        JsonElement r0 = (JsonElement) obj;
        if (r0.ValueKind == JsonValueKind.Null)
        {
            return null;
        }

        r0 = (JsonElement) obj;
        r0 = r0.GetProperty("__typename");
        typename = r0.GetString();

        if (typename?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionData(__typename: typename,
            totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
            nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
        }

        throw new global::System.NotSupportedException();
    }

    private global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? Deserialize_IGetFamilyFontVariations_GetFamilies_Nodes_Styles_1(JsonElement? obj)
    {
        if (obj == null)
        {
            return null;
        }

        string? typename;
        JsonElement r0 = (JsonElement) obj;
        if (r0.ValueKind == JsonValueKind.Null)
        {
            return null;
        }

        r0 = (JsonElement) obj;
        r0 = r0.GetProperty("__typename");
        typename = r0.GetString();

        if (typename?.Equals("StyleConnection", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.StyleConnectionData(__typename: typename,
            totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
            nodes: Deserialize_IStyleDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
        }

        throw new global::System.NotSupportedException();
    }

    private global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? Deserialize_IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_2(JsonElement? obj)
    {
        if (obj == null)
        {
            return null;
        }

        string? typename;
        JsonElement r0 = (JsonElement) obj;
        if (r0.ValueKind == JsonValueKind.Null)
        {
            return null;
        }

        r0 = (JsonElement) obj;
        r0 = r0.GetProperty("__typename");
        typename = r0.GetString();

        if (typename?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionData(__typename: typename,
            totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
            nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
        }

        throw new global::System.NotSupportedException();
    }

    private global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? Deserialize_IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_3(JsonElement? obj)
    {
        if (obj == null)
        {
            return null;
        }

        string? typename;
        JsonElement r0 = (JsonElement) obj;
        if (r0.ValueKind == JsonValueKind.Null)
        {
            return null;
        }

        r0 = (JsonElement) obj;
        r0 = r0.GetProperty("__typename");
        typename = r0.GetString();

        if (typename?.Equals("VariationConnection", global::System.StringComparison.Ordinal) == true)
        {
            return new global::Quanero.Strawberry.GraphClient.State.VariationConnectionData(__typename: typename,
            totalCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount")),
            nodes: Deserialize_IVariationDataNonNullableArray(obj.GetPropertyOrNull("nodes")));
        }

        throw new global::System.NotSupportedException();
    }
}
}
