using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Json;

namespace Quanero.Strawberry.GraphClient.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsWithCursorBuilder
        : StrawberryShake.OperationResultBuilder<IGetSyncedVariationsWithCursorResult>
    {
        private readonly StrawberryShake.Serialization.ILeafValueParser<string, string> _iDParser;
        private readonly StrawberryShake.Serialization.ILeafValueParser<bool, bool> _booleanParser;
        private readonly StrawberryShake.Serialization.ILeafValueParser<int, int> _intParser;
        private readonly StrawberryShake.Serialization.ILeafValueParser<string, string> _stringParser;
        private readonly StrawberryShake.Serialization.ILeafValueParser<string, System.DateTimeOffset> _dateTimeParser;
        private readonly StrawberryShake.Serialization.ILeafValueParser<double, double> _floatParser;

        public GetSyncedVariationsWithCursorBuilder(
            StrawberryShake.IOperationResultDataFactory<IGetSyncedVariationsWithCursorResult> resultDataFactory,
            StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _iDParser = serializerResolver.GetLeafValueParser<string, string >("ID") ?? throw new System.ArgumentException("No serializer for type `ID` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool >("Boolean") ?? throw new System.ArgumentException("No serializer for type `Boolean` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int >("Int") ?? throw new System.ArgumentException("No serializer for type `Int` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string >("String") ?? throw new System.ArgumentException("No serializer for type `String` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<string, System.DateTimeOffset >("DateTime") ?? throw new System.ArgumentException("No serializer for type `DateTime` found.");
            _floatParser = serializerResolver.GetLeafValueParser<double, double >("Float") ?? throw new System.ArgumentException("No serializer for type `Float` found.");
        }

        protected override StrawberryShake.IOperationResultDataFactory<IGetSyncedVariationsWithCursorResult> ResultDataFactory { get; }

        protected override StrawberryShake.IOperationResultDataInfo BuildData(JsonElement obj)
        {
            
                    return new GetSyncedVariationsWithCursorResultInfo
                    (
                        Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor(
                            obj.GetPropertyOrNull("getSyncedVariationsWithCursor")))
            ;
        
        }

        private global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("VariationConnectionWithCursor", StringComparison.Ordinal) ?? false )
                    {
                        return new VariationConnectionWithCursorData
                        (
                            __typename : __typename,
                            
                        
                            
                        totalCount: Deserialize_NonNullableInt32(
                            obj.GetPropertyOrNull("totalCount")),
                            
                        
                            
                        pageInfo: Deserialize_NonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo(
                            obj.GetPropertyOrNull("pageInfo")),
                            
                        
                            
                        nodes: Deserialize_IVariationDataNonNullableArray(
                            obj.GetPropertyOrNull("nodes")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::System.Int32 Deserialize_NonNullableInt32(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        throw new System.ArgumentNullException();
                    }

                    return _intParser.Parse(obj.Value.GetInt32())!;
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.PageInfoWithCursorData Deserialize_NonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        throw new System.ArgumentNullException();
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("PageInfoWithCursor", StringComparison.Ordinal) ?? false )
                    {
                        return new PageInfoWithCursorData
                        (
                            __typename : __typename,
                            
                        
                            
                        hasNextPage: Deserialize_NonNullableBoolean(
                            obj.GetPropertyOrNull("hasNextPage")),
                            
                        after: Deserialize_NonNullableInt32(
                            obj.GetPropertyOrNull("after")),
                            
                        pageSize: Deserialize_NonNullableInt32(
                            obj.GetPropertyOrNull("pageSize")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::System.Boolean Deserialize_NonNullableBoolean(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        throw new System.ArgumentNullException();
                    }

                    return _booleanParser.Parse(obj.Value.GetBoolean())!;
                
               
        }
        
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? Deserialize_IVariationDataNonNullableArray(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    var retVal = new System.Collections.Generic.List<IVariationData>();
                    foreach (var element in obj.Value.EnumerateArray())
                    {
                        retVal.Add(
                            Deserialize_NonNullableIVariationData(element)
                        );
                    }
                    return retVal;
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.IVariationData Deserialize_NonNullableIVariationData(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        throw new System.ArgumentNullException();
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("InventoryDesktopVariation", StringComparison.Ordinal) ?? false )
                    {
                        return new global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData
                        (
                            __typename : __typename,
                            
                        
                            
                        md5: Deserialize_String(
                            obj.GetPropertyOrNull("md5")),
                            
                        typeName: null,
                            
                        syncStatus: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                            obj.GetPropertyOrNull("syncStatus")),
                            
                        id: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("id")),
                            
                        psName: Deserialize_String(
                            obj.GetPropertyOrNull("psName")),
                            
                        fileName: Deserialize_String(
                            obj.GetPropertyOrNull("fileName")),
                            
                        format: Deserialize_String(
                            obj.GetPropertyOrNull("format")),
                            
                        globalCustomerId: Deserialize_String(
                            obj.GetPropertyOrNull("globalCustomerId")),
                            
                        isDeleted: Deserialize_Boolean(
                            obj.GetPropertyOrNull("isDeleted")),
                            
                        isCustom: Deserialize_Boolean(
                            obj.GetPropertyOrNull("isCustom")),
                            
                        supportedLanguages: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages(
                            obj.GetPropertyOrNull("supportedLanguages")),
                            
                        family: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(
                            obj.GetPropertyOrNull("family")))
                        ;
                    }

                    if(__typename?.Equals("InventoryWebVariation", StringComparison.Ordinal) ?? false )
                    {
                        return new global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData
                        (
                            __typename : __typename,
                            
                        
                            
                        md5: Deserialize_String(
                            obj.GetPropertyOrNull("md5")),
                            
                        typeName: null,
                            
                        syncStatus: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                            obj.GetPropertyOrNull("syncStatus")),
                            
                        psName: Deserialize_String(
                            obj.GetPropertyOrNull("psName")),
                            
                        fileName: Deserialize_String(
                            obj.GetPropertyOrNull("fileName")),
                            
                        format: Deserialize_String(
                            obj.GetPropertyOrNull("format")),
                            
                        globalCustomerId: Deserialize_String(
                            obj.GetPropertyOrNull("globalCustomerId")),
                            
                        isDeleted: Deserialize_Boolean(
                            obj.GetPropertyOrNull("isDeleted")),
                            
                        family: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(
                            obj.GetPropertyOrNull("family")))
                        ;
                    }

                    if(__typename?.Equals("ImportedDesktopVariation", StringComparison.Ordinal) ?? false )
                    {
                        return new global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData
                        (
                            __typename : __typename,
                            
                        
                            
                        md5: Deserialize_String(
                            obj.GetPropertyOrNull("md5")),
                            
                        typeName: null,
                            
                        syncStatus: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                            obj.GetPropertyOrNull("syncStatus")),
                            
                        id: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("id")),
                            
                        psName: Deserialize_String(
                            obj.GetPropertyOrNull("psName")),
                            
                        fileName: Deserialize_String(
                            obj.GetPropertyOrNull("fileName")),
                            
                        format: Deserialize_String(
                            obj.GetPropertyOrNull("format")),
                            
                        globalCustomerId: Deserialize_String(
                            obj.GetPropertyOrNull("globalCustomerId")),
                            
                        isDeleted: Deserialize_Boolean(
                            obj.GetPropertyOrNull("isDeleted")),
                            
                        supportedLanguages: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1(
                            obj.GetPropertyOrNull("supportedLanguages")),
                            
                        family: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(
                            obj.GetPropertyOrNull("family")))
                        ;
                    }

                    if(__typename?.Equals("ImportedWebVariation", StringComparison.Ordinal) ?? false )
                    {
                        return new global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData
                        (
                            __typename : __typename,
                            
                        
                            
                        md5: Deserialize_String(
                            obj.GetPropertyOrNull("md5")),
                            
                        typeName: null,
                            
                        syncStatus: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                            obj.GetPropertyOrNull("syncStatus")),
                            
                        psName: Deserialize_String(
                            obj.GetPropertyOrNull("psName")),
                            
                        fileName: Deserialize_String(
                            obj.GetPropertyOrNull("fileName")),
                            
                        format: Deserialize_String(
                            obj.GetPropertyOrNull("format")),
                            
                        globalCustomerId: Deserialize_String(
                            obj.GetPropertyOrNull("globalCustomerId")),
                            
                        isDeleted: Deserialize_Boolean(
                            obj.GetPropertyOrNull("isDeleted")),
                            
                        family: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(
                            obj.GetPropertyOrNull("family")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::System.String Deserialize_NonNullableString(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        throw new System.ArgumentNullException();
                    }

                    return _stringParser.Parse(obj.Value.GetString())!;
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.SyncStatusData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("SyncStatus", StringComparison.Ordinal) ?? false )
                    {
                        return new SyncStatusData
                        (
                            __typename : __typename,
                            
                        syncedOn: Deserialize_DateTimeOffset(
                            obj.GetPropertyOrNull("syncedOn")),
                            
                        syncedState: Deserialize_String(
                            obj.GetPropertyOrNull("syncedState")),
                            
                        after: Deserialize_String(
                            obj.GetPropertyOrNull("after")),
                            
                        unSyncedOn: Deserialize_DateTimeOffset(
                            obj.GetPropertyOrNull("unSyncedOn")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::System.Nullable<global::System.DateTimeOffset> Deserialize_DateTimeOffset(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _dateTimeParser.Parse(obj.Value.GetString());
        }
        
        private global::System.String? Deserialize_String(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _stringParser.Parse(obj.Value.GetString());
        }
        
        private global::System.Nullable<global::System.Boolean> Deserialize_Boolean(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _booleanParser.Parse(obj.Value.GetBoolean());
        }
        
        private global::Quanero.Strawberry.GraphClient.State.LanguageConnectionData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("LanguageConnection", StringComparison.Ordinal) ?? false )
                    {
                        return new LanguageConnectionData
                        (
                            __typename : __typename,
                            
                        
                            
                        nodes: Deserialize_StringNonNullableArray(
                            obj.GetPropertyOrNull("nodes")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::System.Collections.Generic.IReadOnlyList<global::System.String>? Deserialize_StringNonNullableArray(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    var retVal = new System.Collections.Generic.List<string>();
                    foreach (var element in obj.Value.EnumerateArray())
                    {
                        retVal.Add(
                            Deserialize_NonNullableString(element)
                        );
                    }
                    return retVal;
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("FamilyConnection", StringComparison.Ordinal) ?? false )
                    {
                        return new FamilyConnectionData
                        (
                            __typename : __typename,
                            
                        
                            
                        nodes: Deserialize_IFamilyDataNonNullableArray(
                            obj.GetPropertyOrNull("nodes")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData>? Deserialize_IFamilyDataNonNullableArray(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    var retVal = new System.Collections.Generic.List<IFamilyData>();
                    foreach (var element in obj.Value.EnumerateArray())
                    {
                        retVal.Add(
                            Deserialize_NonNullableIFamilyData(element)
                        );
                    }
                    return retVal;
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.IFamilyData Deserialize_NonNullableIFamilyData(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        throw new System.ArgumentNullException();
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("InventoryFamily", StringComparison.Ordinal) ?? false )
                    {
                        return new global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData
                        (
                            __typename : __typename,
                            
                        
                            
                        id: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("id")),
                            
                        name: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("name")),
                            
                        url: Deserialize_String(
                            obj.GetPropertyOrNull("url")),
                            
                        foundry: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry(
                            obj.GetPropertyOrNull("foundry")),
                            
                        styles: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles(
                            obj.GetPropertyOrNull("styles")))
                        ;
                    }

                    if(__typename?.Equals("ImportedFamily", StringComparison.Ordinal) ?? false )
                    {
                        return new global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData
                        (
                            __typename : __typename,
                            
                        
                            
                        id: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("id")),
                            
                        name: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("name")),

                        url: Deserialize_String(
                            obj.GetPropertyOrNull("url")),
                            
                        styles: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1(
                            obj.GetPropertyOrNull("styles")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.FoundryData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("Foundry", StringComparison.Ordinal) ?? false )
                    {
                        return new FoundryData
                        (
                            __typename : __typename,
                            
                        
                            
                        name: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("name")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("StyleConnection", StringComparison.Ordinal) ?? false )
                    {
                        return new StyleConnectionData
                        (
                            __typename : __typename,
                            
                        
                            
                        nodes: Deserialize_IStyleDataNonNullableArray(
                            obj.GetPropertyOrNull("nodes")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData>? Deserialize_IStyleDataNonNullableArray(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    var retVal = new System.Collections.Generic.List<IStyleData>();
                    foreach (var element in obj.Value.EnumerateArray())
                    {
                        retVal.Add(
                            Deserialize_NonNullableIStyleData(element)
                        );
                    }
                    return retVal;
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.IStyleData Deserialize_NonNullableIStyleData(JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        throw new System.ArgumentNullException();
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("InventoryStyle", StringComparison.Ordinal) ?? false )
                    {
                        return new global::Quanero.Strawberry.GraphClient.State.InventoryStyleData
                        (
                            __typename : __typename,
                            
                        
                            
                        id: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("id")),
                            
                        name: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("name")),
                            
                        url: Deserialize_String(
                            obj.GetPropertyOrNull("url")),
                            
                        sortKey: Deserialize_String(
                            obj.GetPropertyOrNull("sortKey")),
                            
                        isDefault: Deserialize_Boolean(
                            obj.GetPropertyOrNull("isDefault")),
                            
                        categories: Deserialize_StringNonNullableArray(
                            obj.GetPropertyOrNull("categories")),
                            
                        classification: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification(
                            obj.GetPropertyOrNull("classification")),
                            
                        visualProperties: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties(
                            obj.GetPropertyOrNull("visualProperties")))
                        ;
                    }

                    if(__typename?.Equals("ImportedStyle", StringComparison.Ordinal) ?? false )
                    {
                        return new global::Quanero.Strawberry.GraphClient.State.ImportedStyleData
                        (
                            __typename : __typename,
                            
                        
                            
                        id: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("id")),
                            
                        name: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("name")),
                            
                        url: Deserialize_String(
                            obj.GetPropertyOrNull("url")),
                            
                        categories: Deserialize_StringNonNullableArray(
                            obj.GetPropertyOrNull("categories")),
                            
                        classification: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1(
                            obj.GetPropertyOrNull("classification")),
                            
                        visualProperties: Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1(
                            obj.GetPropertyOrNull("visualProperties")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("classificationInfo", StringComparison.Ordinal) ?? false )
                    {
                        return new ClassificationInfoData
                        (
                            __typename : __typename,
                            
                        
                            
                        stretch: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("stretch")),
                            
                        weight: Deserialize_NonNullableInt32(
                            obj.GetPropertyOrNull("weight")),
                            
                        style: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("style")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.visualPropertiesData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("visualProperties", StringComparison.Ordinal) ?? false )
                    {
                        return new visualPropertiesData
                        (
                            __typename : __typename,
                            
                        width: Deserialize_Int32(
                            obj.GetPropertyOrNull("width")),
                            
                        xHeight: Deserialize_Double(
                            obj.GetPropertyOrNull("xHeight")),
                            
                        weight: Deserialize_Double(
                            obj.GetPropertyOrNull("weight")),
                            
                        slant: Deserialize_Int32(
                            obj.GetPropertyOrNull("slant")),
                            
                        contrast: Deserialize_Double(
                            obj.GetPropertyOrNull("contrast")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::System.Nullable<global::System.Int32> Deserialize_Int32(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }
        
        private global::System.Nullable<global::System.Double> Deserialize_Double(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _floatParser.Parse(obj.Value.GetDouble());
        }
        
        private global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("classificationInfo", StringComparison.Ordinal) ?? false )
                    {
                        return new ClassificationInfoData
                        (
                            __typename : __typename,
                            
                        
                            
                        stretch: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("stretch")),
                            
                        weight: Deserialize_NonNullableInt32(
                            obj.GetPropertyOrNull("weight")),
                            
                        style: Deserialize_NonNullableString(
                            obj.GetPropertyOrNull("style")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.visualPropertiesData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("visualProperties", StringComparison.Ordinal) ?? false )
                    {
                        return new visualPropertiesData
                        (
                            __typename : __typename,
                            
                        width: Deserialize_Int32(
                            obj.GetPropertyOrNull("width")),
                            
                        xHeight: Deserialize_Double(
                            obj.GetPropertyOrNull("xHeight")),
                            
                        weight: Deserialize_Double(
                            obj.GetPropertyOrNull("weight")),
                            
                        slant: Deserialize_Int32(
                            obj.GetPropertyOrNull("slant")),
                            
                        contrast: Deserialize_Double(
                            obj.GetPropertyOrNull("contrast")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }
        
        private global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

                    if (obj.Value.ValueKind == JsonValueKind.Null)
                    {
                        return null;
                    }

                    string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField).GetString();
                    if(__typename?.Equals("StyleConnection", StringComparison.Ordinal) ?? false )
                    {
                        return new StyleConnectionData
                        (
                            __typename : __typename,
                            
                        
                            
                        nodes: Deserialize_IStyleDataNonNullableArray(
                            obj.GetPropertyOrNull("nodes")))
                        ;
                    }

                    throw new System.NotSupportedException();
                
               
        }

        private global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField)
                                    .GetString();
            if (__typename?.Equals("classificationInfo", StringComparison.Ordinal) ?? false)
            {
                return new ClassificationInfoData
                (
                    __typename: __typename,

                    stretch: Deserialize_NonNullableString(
                        obj.GetPropertyOrNull("stretch")),

                    weight: Deserialize_NonNullableInt32(
                        obj.GetPropertyOrNull("weight")),

                    style: Deserialize_NonNullableString(
                        obj.GetPropertyOrNull("style")))
                ;
            }

            throw new System.NotSupportedException();


        }

        private global::Quanero.Strawberry.GraphClient.State.visualPropertiesData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField)
                                    .GetString();
            if (__typename?.Equals("visualProperties", StringComparison.Ordinal) ?? false)
            {
                return new visualPropertiesData
                (
                    __typename: __typename,

                    width: Deserialize_Int32(
                        obj.GetPropertyOrNull("width")),

                    xHeight: Deserialize_Double(
                        obj.GetPropertyOrNull("xHeight")),

                    weight: Deserialize_Double(
                        obj.GetPropertyOrNull("weight")),

                    slant: Deserialize_Int32(
                        obj.GetPropertyOrNull("slant")),

                    contrast: Deserialize_Double(
                        obj.GetPropertyOrNull("contrast")))
                ;
            }

            throw new System.NotSupportedException();


        }

        private global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField)
                                    .GetString();
            if (__typename?.Equals("classificationInfo", StringComparison.Ordinal) ?? false)
            {
                return new ClassificationInfoData
                (
                    __typename: __typename,

                    stretch: Deserialize_NonNullableString(
                        obj.GetPropertyOrNull("stretch")),

                    weight: Deserialize_NonNullableInt32(
                        obj.GetPropertyOrNull("weight")),

                    style: Deserialize_NonNullableString(
                        obj.GetPropertyOrNull("style")))
                ;
            }

            throw new System.NotSupportedException();


        }

        private global::Quanero.Strawberry.GraphClient.State.visualPropertiesData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField)
                                    .GetString();
            if (__typename?.Equals("visualProperties", StringComparison.Ordinal) ?? false)
            {
                return new visualPropertiesData
                (
                    __typename: __typename,

                    width: Deserialize_Int32(
                        obj.GetPropertyOrNull("width")),

                    xHeight: Deserialize_Double(
                        obj.GetPropertyOrNull("xHeight")),

                    weight: Deserialize_Double(
                        obj.GetPropertyOrNull("weight")),

                    slant: Deserialize_Int32(
                        obj.GetPropertyOrNull("slant")),

                    contrast: Deserialize_Double(
                        obj.GetPropertyOrNull("contrast")))
                ;
            }

            throw new System.NotSupportedException();


        }

        private global::Quanero.Strawberry.GraphClient.State.LanguageConnectionData? Deserialize_IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1(JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            string? __typename = obj.Value.GetProperty(StrawberryShake.Json.JsonSerializableConstants.TypeField)
                                    .GetString();
            if (__typename?.Equals("LanguageConnection", StringComparison.Ordinal) ?? false)
            {
                return new LanguageConnectionData
                (
                    __typename: __typename,

                    nodes: Deserialize_StringNonNullableArray(
                        obj.GetPropertyOrNull("nodes")))
                ;
            }

            throw new System.NotSupportedException();
        }
    }
}
