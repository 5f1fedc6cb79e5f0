using System.CodeDom.Compiler;
using System;
using StrawberryShake.Internal;
using System.Collections.Generic;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsWithCursorResultFactory :global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursorResult>
    {
                public GetSyncedVariationsWithCursorResultFactory()
        {
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } =
            typeof(global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorResult);

        public global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursorResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetSyncedVariationsWithCursorResultInfo typedDataInfo)
            {
                return new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursorResult(
                    MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor(
                        typedDataInfo.GetSyncedVariationsWithCursor));
            }
            throw new global::System.ArgumentException(
                "GetSyncedVariationsWithCursorResultInfo expected.");
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor(global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor? retVal = null;
            
            if (data?.__typename.Equals("VariationConnectionWithCursor", global::System.StringComparison.Ordinal) ?? false)
            {
                int totalCount = data.TotalCount ?? throw new ArgumentNullException();
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo pageInfo = MapNonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo(data.PageInfo ?? throw new ArgumentNullException());
                IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes>? nodes = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_NodesNonNullableArray(data.Nodes);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_VariationConnectionWithCursor(totalCount: totalCount, pageInfo: pageInfo, nodes: nodes);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo MapNonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo(global::Quanero.Strawberry.GraphClient.State.PageInfoWithCursorData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo retVal;
            
            if (data.__typename.Equals("PageInfoWithCursor", global::System.StringComparison.Ordinal))
            {
                bool hasNextPage = data.HasNextPage ?? throw new ArgumentNullException();
                int pageSize = data.PageSize ?? throw new ArgumentNullException();
                int after = data.After ?? throw new ArgumentNullException();
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo_PageInfoWithCursor(hasNextPage: hasNextPage, pageSize: pageSize, after: after);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }
        
        private IReadOnlyList<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes>? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_NodesNonNullableArray(IReadOnlyList<Quanero.Strawberry.GraphClient.State.IVariationData>? list)
        {
            if (list == null) { return null; }
            
            List<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes> retList =
                new List<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes>();
            
            foreach (var item in list)
            {
                retList.Add(MapNonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes(item));
            }
            
            return retList;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes MapNonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes retVal;
            
            if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktopVariationData)
            {
                string __typename = inventoryDesktopVariationData.__typename ?? throw new ArgumentNullException();
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(inventoryDesktopVariationData.SyncStatus);
                string? md5 = inventoryDesktopVariationData.Md5;
                string? psName = inventoryDesktopVariationData.PsName;
                string? fileName = inventoryDesktopVariationData.FileName;
                var format = inventoryDesktopVariationData.Format;
                var globalCustomerId = inventoryDesktopVariationData.GlobalCustomerId?.ToString();
                var isDeleted = inventoryDesktopVariationData.IsDeleted;
                string id = inventoryDesktopVariationData.Id ?? throw new ArgumentNullException();
                var isCustom = inventoryDesktopVariationData.IsCustom;
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages? supportedLanguages = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages(inventoryDesktopVariationData.SupportedLanguages);
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? family = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(inventoryDesktopVariationData.Family);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation(__typename: __typename, syncStatus: syncStatus, md5: md5, psName: psName, fileName: fileName, format: format, globalCustomerId: globalCustomerId, isDeleted: isDeleted, id: id, isCustom: isCustom, supportedLanguages: supportedLanguages, family: family);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData inventoryWebVariationData)
            {
                string __typename = inventoryWebVariationData.__typename ?? throw new ArgumentNullException();
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(inventoryWebVariationData.SyncStatus);
                string? md5 = inventoryWebVariationData.Md5;
                string? psName = inventoryWebVariationData.PsName;
                string? fileName = inventoryWebVariationData.FileName;
                var format = inventoryWebVariationData.Format;
                var globalCustomerId = inventoryWebVariationData.GlobalCustomerId?.ToString();
                var isDeleted = inventoryWebVariationData.IsDeleted;
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? family = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(inventoryWebVariationData.Family);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation(__typename: __typename, syncStatus: syncStatus, md5: md5, psName: psName, fileName: fileName, format: format, globalCustomerId: globalCustomerId, isDeleted: isDeleted, family: family);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData importedDesktopVariationData)
            {
                string __typename = importedDesktopVariationData.__typename ?? throw new ArgumentNullException();
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(importedDesktopVariationData.SyncStatus);
                string? md5 = importedDesktopVariationData.Md5;
                string? psName = importedDesktopVariationData.PsName;
                string? fileName = importedDesktopVariationData.FileName;
                var format = importedDesktopVariationData.Format;
                var globalCustomerId = importedDesktopVariationData.GlobalCustomerId?.ToString();
                var isDeleted = importedDesktopVariationData.IsDeleted;
                string id = importedDesktopVariationData.Id ?? throw new ArgumentNullException();
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1? supportedLanguages = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1(importedDesktopVariationData.SupportedLanguages);
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? family = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(importedDesktopVariationData.Family);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation(__typename: __typename, syncStatus: syncStatus, md5: md5, psName: psName, fileName: fileName, format: format, globalCustomerId: globalCustomerId, isDeleted: isDeleted, id: id, supportedLanguages: supportedLanguages, family: family);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData importedWebVariationData)
            {
                string __typename = importedWebVariationData.__typename ?? throw new ArgumentNullException();
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(importedWebVariationData.SyncStatus);
                string? md5 = importedWebVariationData.Md5;
                string? psName = importedWebVariationData.PsName;
                string? fileName = importedWebVariationData.FileName;
                var format = importedWebVariationData.Format;
                var globalCustomerId = importedWebVariationData.GlobalCustomerId?.ToString();
                var isDeleted = importedWebVariationData.IsDeleted;
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? family = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(importedWebVariationData.Family);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation(__typename: __typename, syncStatus: syncStatus, md5: md5, psName: psName, fileName: fileName, format: format, globalCustomerId: globalCustomerId, isDeleted: isDeleted, family: family);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(Quanero.Strawberry.GraphClient.State.SyncStatusData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? retVal = null;
            
            if (data?.__typename.Equals("SyncStatus", global::System.StringComparison.Ordinal) ?? false)
            {
                var syncedOn = data.SyncedOn;
                var syncedState = data.SyncedState;
                var unSyncedOn = data.UnSyncedOn;
                var after = data.After;
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus(syncedOn: syncedOn, syncedState: syncedState, unSyncedOn: unSyncedOn, after: after);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages(Quanero.Strawberry.GraphClient.State.LanguageConnectionData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages? retVal = null;
            
            if (data?.__typename.Equals("LanguageConnection", global::System.StringComparison.Ordinal) ?? false)
            {
                var nodes = data.Nodes;
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection(nodes: nodes);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family(Quanero.Strawberry.GraphClient.State.FamilyConnectionData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? retVal = null;
            
            if (data?.__typename.Equals("FamilyConnection", global::System.StringComparison.Ordinal) ?? false)
            {
                IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes>? nodes = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_NodesNonNullableArray(data.Nodes);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_FamilyConnection(nodes: nodes);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private IReadOnlyList<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes>? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_NodesNonNullableArray(IReadOnlyList<Quanero.Strawberry.GraphClient.State.IFamilyData>? list)
        {
            if (list == null) { return null; }
            
            List<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes> retList =
                new List<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes>();
            
            foreach (var item in list)
            {
                retList.Add(MapNonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes(item));
            }
            
            return retList;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes MapNonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes(global::Quanero.Strawberry.GraphClient.State.IFamilyData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes retVal;
            
            if (data is global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData inventoryFamilyData)
            {
                string __typename = inventoryFamilyData.__typename ?? throw new ArgumentNullException();
                string id = inventoryFamilyData.Id ?? throw new ArgumentNullException();
                string name = inventoryFamilyData.Name ?? throw new ArgumentNullException();
                string? url = inventoryFamilyData.Url;
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry? foundry = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry(inventoryFamilyData.Foundry);
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles? styles = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles(inventoryFamilyData.Styles);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_InventoryFamily(__typename: __typename, id: id, name: name, url: url, foundry: foundry, styles: styles);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData importedFamilyData)
            {
                string __typename = importedFamilyData.__typename ?? throw new ArgumentNullException();
                string id = importedFamilyData.Id ?? throw new ArgumentNullException();
                string name = importedFamilyData.Name ?? throw new ArgumentNullException();
                string? url = importedFamilyData.Url;
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1? styles = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1(importedFamilyData.Styles);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_ImportedFamily(__typename: __typename, id: id, name: name, url: url, styles: styles);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry(Quanero.Strawberry.GraphClient.State.FoundryData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry? retVal = null;
            
            if (data?.__typename.Equals("Foundry", global::System.StringComparison.Ordinal) ?? false)
            {
                string name = data.Name ?? throw new ArgumentNullException();
                retVal =
                        new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry_Foundry(name: name);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles(Quanero.Strawberry.GraphClient.State.StyleConnectionData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles? retVal = null;
            
            if (data?.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal) ?? false)
            {
                IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes>? nodes = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_NodesNonNullableArray(data.Nodes);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection(nodes: nodes);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private IReadOnlyList<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes>? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_NodesNonNullableArray(IReadOnlyList<Quanero.Strawberry.GraphClient.State.IStyleData>? list)
        {
            if (list == null) { return null; }
            
            List<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes> retList =
                new List<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes>();
            
            foreach (var item in list)
            {
                retList.Add(MapNonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes(item));
            }
            
            return retList;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes MapNonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes retVal;
            
            if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData inventoryStyleData)
            {
                string __typename = inventoryStyleData.__typename ?? throw new ArgumentNullException();
                string id = inventoryStyleData.Id ?? throw new ArgumentNullException();
                string name = inventoryStyleData.Name ?? throw new ArgumentNullException();
                string? url = inventoryStyleData.Url;
                string? sortKey = inventoryStyleData.SortKey;
                bool? isDefault = inventoryStyleData.IsDefault;
                var categories = inventoryStyleData.Categories;
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification? classification = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification(inventoryStyleData.Classification);
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties? visualProperties = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties(inventoryStyleData.VisualProperties);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle(__typename: __typename, id: id, name: name, url: url, sortKey: sortKey, isDefault: isDefault, categories: categories, classification: classification, visualProperties: visualProperties);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData importedStyleData)
            {
                string __typename = importedStyleData.__typename ?? throw new ArgumentNullException();
                string id = importedStyleData.Id ?? throw new ArgumentNullException();
                string name = importedStyleData.Name ?? throw new ArgumentNullException();
                string? url = importedStyleData.Url;
                var categories = importedStyleData.Categories;
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1? classification = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1(importedStyleData.Classification);
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1? visualProperties = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1(importedStyleData.VisualProperties);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle(__typename: __typename, id: id, name: name, url: url, categories: categories, classification: classification, visualProperties: visualProperties);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification(Quanero.Strawberry.GraphClient.State.ClassificationInfoData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification? retVal = null;
            
            if (data?.__typename.Equals("classificationInfo", global::System.StringComparison.Ordinal) ?? false)
            {
                string stretch = data.Stretch ?? throw new ArgumentNullException();
                int weight = data.Weight ?? throw new ArgumentNullException();
                string style = data.Style ?? throw new ArgumentNullException();
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo(stretch: stretch, weight: weight, style: style);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }

        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties(Quanero.Strawberry.GraphClient.State.visualPropertiesData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties? retVal = null;
            
            if (data?.__typename.Equals("visualProperties", global::System.StringComparison.Ordinal) ?? false)
            {
                int? width = data.Width;
                double? xHeight = data.XHeight;
                double? weight = data.Weight;
                int? slant = data.Slant;
                double? contrast = data.Contrast;
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties(width: width, xHeight: xHeight, weight: weight, slant: slant, contrast: contrast);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }


        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1(Quanero.Strawberry.GraphClient.State.ClassificationInfoData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1? retVal = null;
            
            if (data?.__typename.Equals("classificationInfo", global::System.StringComparison.Ordinal) ?? false)
            {
                string stretch = data.Stretch ?? throw new ArgumentNullException();
                int weight = data.Weight ?? throw new ArgumentNullException();
                string style = data.Style ?? throw new ArgumentNullException();
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_1(stretch: stretch, weight: weight, style: style);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1(Quanero.Strawberry.GraphClient.State.visualPropertiesData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1? retVal = null;
            
            if (data?.__typename.Equals("visualProperties", global::System.StringComparison.Ordinal) ?? false)
            {
                int? width = data.Width;
                double? xHeight = data.XHeight;
                double? weight = data.Weight;
                int? slant = data.Slant;
                double? contrast = data.Contrast;
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_1(width: width, xHeight: xHeight, weight: weight, slant: slant, contrast: contrast);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1(Quanero.Strawberry.GraphClient.State.StyleConnectionData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1? retVal = null;
            
            if (data?.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal) ?? false)
            {
                IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1>? nodes = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1NonNullableArray(data.Nodes);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection_1(nodes: nodes);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private IReadOnlyList<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1>? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1NonNullableArray(IReadOnlyList<Quanero.Strawberry.GraphClient.State.IStyleData>? list)
        {
            if (list == null) { return null; }
            
            List<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1> retList =
                new List<Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1>();
            
            foreach (var item in list)
            {
                retList.Add(MapNonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1(item));
            }
            
            return retList;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1 MapNonNullableIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1 retVal;
            
            if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData inventoryStyleData)
            {
                string __typename = inventoryStyleData.__typename ?? throw new ArgumentNullException();
                string id = inventoryStyleData.Id ?? throw new ArgumentNullException();
                string name = inventoryStyleData.Name ?? throw new ArgumentNullException();
                string? url = inventoryStyleData.Url;
                string? sortKey = inventoryStyleData.SortKey;
                bool? isDefault = inventoryStyleData.IsDefault;
                var categories = inventoryStyleData.Categories;
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2? classification = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2(inventoryStyleData.Classification);
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2? visualProperties = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2(inventoryStyleData.VisualProperties);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle_1(__typename: __typename, id: id, name: name, url: url, sortKey: sortKey, isDefault: isDefault, categories: categories, classification: classification, visualProperties: visualProperties);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData importedStyleData)
            {
                string __typename = importedStyleData.__typename ?? throw new ArgumentNullException();
                string id = importedStyleData.Id ?? throw new ArgumentNullException();
                string name = importedStyleData.Name ?? throw new ArgumentNullException();
                string? url = importedStyleData.Url;
                var categories = importedStyleData.Categories;
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3? classification = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3(importedStyleData.Classification);
                global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3? visualProperties = MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3(importedStyleData.VisualProperties);
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle_1(__typename: __typename, id: id, name: name, url: url, categories: categories, classification: classification, visualProperties: visualProperties);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2(Quanero.Strawberry.GraphClient.State.ClassificationInfoData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2? retVal = null;
            
            if (data?.__typename.Equals("classificationInfo", global::System.StringComparison.Ordinal) ?? false)
            {
                string stretch = data.Stretch ?? throw new ArgumentNullException();
                int weight = data.Weight ?? throw new ArgumentNullException();
                string style = data.Style ?? throw new ArgumentNullException();
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_2(stretch: stretch, weight: weight, style: style);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2(Quanero.Strawberry.GraphClient.State.visualPropertiesData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2? retVal = null;
            
            if (data?.__typename.Equals("visualProperties", global::System.StringComparison.Ordinal) ?? false)
            {
                int? width = data.Width;
                double? xHeight = data.XHeight;
                double? weight = data.Weight;
                int? slant = data.Slant;
                double? contrast = data.Contrast;
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_2(width: width, xHeight: xHeight, weight: weight, slant: slant, contrast: contrast);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3(Quanero.Strawberry.GraphClient.State.ClassificationInfoData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3? retVal = null;
            
            if (data?.__typename.Equals("classificationInfo", global::System.StringComparison.Ordinal) ?? false)
            {
                string stretch = data.Stretch ?? throw new ArgumentNullException();
                int weight = data.Weight ?? throw new ArgumentNullException();
                string style = data.Style ?? throw new ArgumentNullException();
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_3(stretch: stretch, weight: weight, style: style);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3(Quanero.Strawberry.GraphClient.State.visualPropertiesData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3? retVal = null;
            
            if (data?.__typename.Equals("visualProperties", global::System.StringComparison.Ordinal) ?? false)
            {
                int? width = data.Width;
                double? xHeight = data.XHeight;
                double? weight = data.Weight;
                int? slant = data.Slant;
                double? contrast = data.Contrast;
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_3(width: width, xHeight: xHeight, weight: weight, slant: slant, contrast: contrast);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }
        
        private Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1? MapIGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1(Quanero.Strawberry.GraphClient.State.LanguageConnectionData? data)
        {
            if (data == null) { return null; }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1? retVal = null;
            
            if (data?.__typename.Equals("LanguageConnection", global::System.StringComparison.Ordinal) ?? false)
            {
                var nodes = data.Nodes;
                retVal = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection_1(nodes: nodes);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return retVal;
        }

        object? global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
        {
            return Create(dataInfo, snapshot);
        }
    }
}
