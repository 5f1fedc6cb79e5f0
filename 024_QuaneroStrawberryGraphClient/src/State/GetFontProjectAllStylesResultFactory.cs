using System.CodeDom.Compiler;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State;

[GeneratedCode("StrawberryShake", "16.0.0.0")]
public class GetFontProjectAllStylesResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.GetFontProjectAllStylesResult>
{
    public GetFontProjectAllStylesResultFactory()
    {

    }

    global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType
    {
        get
        {
            return typeof(global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult);
        }
    }

    public global::Quanero.Strawberry.GraphClient.GetFontProjectAllStylesResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
    {
        if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetFontProjectAllStylesResultInfo typedDataInfo)
        {
            return new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStylesResult(MapNonNullableIGetFontProjectAllStyles_GetAsset(typedDataInfo.GetAsset));
        }
        throw new global::System.ArgumentException("GetFontProjectAllStylesResultInfo expected.");
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset MapNonNullableIGetFontProjectAllStyles_GetAsset(global::Quanero.Strawberry.GraphClient.State.ILibraryAssetData data)
    {
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset entityData;
        if (data is global::Quanero.Strawberry.GraphClient.State.FolderData _abstract0)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Folder(_abstract0.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.FontListData _abstract1)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_FontList(_abstract1.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.FontProjectData _abstract2)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_FontProject(_abstract2.__typename ?? throw new System.ArgumentNullException(), _abstract2.Id ?? throw new System.ArgumentNullException(), _abstract2.Name ?? throw new System.ArgumentNullException(), MapIGetFontProjectAllStyles_GetAsset_Families(_abstract2.Families));
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.WebProjectData _abstract3)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_WebProject(_abstract3.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families MapIGetFontProjectAllStyles_GetAsset_Families(global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families entityData = null;
        if (data.__typename.Equals("FamilyConnection", global::System.StringComparison.Ordinal))
        {
            if (data.TotalCount is not { } totalCount)
            {
                throw new System.ArgumentNullException();
            }
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_FamilyConnection(totalCount, MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_PageInfo(data.PageInfo ?? throw new System.ArgumentNullException()), MapIGetFontProjectAllStyles_GetAsset_Families_NodesNonNullableArray(data.Nodes), data.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_PageInfo MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_PageInfo(global::Quanero.Strawberry.GraphClient.State.PageInfoData data)
    {
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_PageInfo entityData = null;
        if (data.__typename.Equals("PageInfo", global::System.StringComparison.Ordinal))
        {
            if (data.PageNum is not { } pageNum)
            {
                throw new global::System.ArgumentNullException();
            }
            if (data.PageSize is not { } pageSize)
            {
                throw new global::System.ArgumentNullException();
            }
            if (data.HasNextPage is not { } hasNextPage)
            {
                throw new global::System.ArgumentNullException();
            }
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_PageInfo_PageInfo(pageNum, pageSize, hasNextPage);
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes> MapIGetFontProjectAllStyles_GetAsset_Families_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData> list)
    {
        if (list == null)
        {
            return null;
        }
        var new_list = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes>();
        foreach (global::Quanero.Strawberry.GraphClient.State.IFamilyData item in list)
        {
            new_list.Add(MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes(item));
        }
        return new_list;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes(global::Quanero.Strawberry.GraphClient.State.IFamilyData data)
    {
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes entityData;
        if (data is global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData _abstract0)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_ImportedFamily(_abstract0.Id ?? throw new System.ArgumentNullException(), _abstract0.Name ?? throw new System.ArgumentNullException(), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry(_abstract0.Foundry), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles(_abstract0.Styles), _abstract0.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData _abstract1)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_InventoryFamily(_abstract1.Id ?? throw new System.ArgumentNullException(), _abstract1.Name ?? throw new System.ArgumentNullException(), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_1(_abstract1.Foundry), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_1(_abstract1.Styles), _abstract1.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry(global::Quanero.Strawberry.GraphClient.State.FoundryData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry entityData = null;
        if (data.__typename.Equals("Foundry", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry(data.Name ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles(global::Quanero.Strawberry.GraphClient.State.StyleConnectionData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles entityData = null;
        if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
        {
            if (data.TotalCount is not { } totalCount)
            {
                throw new System.ArgumentNullException();
            }
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection(totalCount, MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_NodesNonNullableArray(data.Nodes), data.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes> MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData> list)
    {
        if (list == null)
        {
            return null;
        }
        var new_list = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes>();
        foreach (global::Quanero.Strawberry.GraphClient.State.IStyleData item in list)
        {
            new_list.Add(MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes(item));
        }
        return new_list;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
    {
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes entityData;
        if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData _abstract0)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle(_abstract0.Id ?? throw new System.ArgumentNullException(), _abstract0.Name ?? throw new System.ArgumentNullException(), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus(_abstract0.AccessRequestStatus), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification(_abstract0.Classification), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations(_abstract0.Variations), _abstract0.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData _abstract1)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle(_abstract1.Id ?? throw new System.ArgumentNullException(), _abstract1.Name ?? throw new System.ArgumentNullException(), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_1(_abstract1.Classification), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_1(_abstract1.Variations), _abstract1.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus(global::Quanero.Strawberry.GraphClient.State.AccessRequestStatusData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus entityData = null;
        if (data.__typename.Equals("AccessRequestStatus", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus(data.Accesses, data.IsAccessRequested);
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification(global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification entityData = null;
        if (data.__typename.Equals("ClassificationInfo", global::System.StringComparison.Ordinal))
        {
            if (data.Weight is not { } weight)
            {
                throw new System.ArgumentNullException();
            }
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo(weight, data.Stretch ?? throw new System.ArgumentNullException(), data.Style ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations entityData = null;
        if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection(MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_NodesNonNullableArray(data.Nodes), data.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes> MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> list)
    {
        if (list == null)
        {
            return null;
        }
        var new_list = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes>();
        foreach (global::Quanero.Strawberry.GraphClient.State.IVariationData item in list)
        {
            new_list.Add(MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes(item));
        }
        return new_list;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
    {
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes entityData;
        if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData _abstract0)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation(_abstract0.Id ?? throw new System.ArgumentNullException(), _abstract0.PimId, _abstract0.Name ?? throw new System.ArgumentNullException(), _abstract0.Md5, _abstract0.PsName, _abstract0.FontSenseId, _abstract0.Format, _abstract0.Version, _abstract0.GlyphCount, _abstract0.Variety, _abstract0.UpgradeNote, _abstract0.MaterialNumber, _abstract0.IsCustom, _abstract0.GlobalCustomerId, _abstract0.Channel, _abstract0.ExpiryDate, MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(_abstract0.ActivatedStatus), _abstract0.IsUnavailable, _abstract0.ImportScope, _abstract0.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData _abstract1)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation(_abstract1.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData _abstract2)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(_abstract2.Id ?? throw new System.ArgumentNullException(), _abstract2.PimId, _abstract2.Name ?? throw new System.ArgumentNullException(), _abstract2.Md5, _abstract2.PsName, _abstract2.FontSenseId, _abstract2.Format, _abstract2.Version, _abstract2.GlyphCount, _abstract2.Variety, _abstract2.UpgradeNote, _abstract2.MaterialNumber, _abstract2.IsCustom, _abstract2.GlobalCustomerId, _abstract2.TypographicSubFamilyName, _abstract2.TypographyFamilyName, _abstract2.Channel, _abstract2.ExpiryDate, _abstract2.VariationIdentifier, _abstract2.VersionSequence, MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_1(_abstract2.ActivatedStatus), _abstract2.IsUnavailable, _abstract2.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData _abstract3)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation(_abstract3.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus entityData = null;
        if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(data.ActivationState ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_1 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_1(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_1 entityData = null;
        if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_1(data.ActivationState ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_1 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_1(global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_1 entityData = null;
        if (data.__typename.Equals("ClassificationInfo", global::System.StringComparison.Ordinal))
        {
            if (data.Weight is not { } weight)
            {
                throw new System.ArgumentNullException();
            }
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_1(weight, data.Stretch ?? throw new System.ArgumentNullException(), data.Style ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_1 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_1(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_1 entityData = null;
        if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_1(MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1NonNullableArray(data.Nodes), data.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1> MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1NonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> list)
    {
        if (list == null)
        {
            return null;
        }
        var new_list = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1>();
        foreach (global::Quanero.Strawberry.GraphClient.State.IVariationData item in list)
        {
            new_list.Add(MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1(item));
        }
        return new_list;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1 MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
    {
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1 entityData;
        if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData _abstract0)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1(_abstract0.Id ?? throw new System.ArgumentNullException(), _abstract0.PimId, _abstract0.Name ?? throw new System.ArgumentNullException(), _abstract0.Md5, _abstract0.PsName, _abstract0.FontSenseId, _abstract0.Format, _abstract0.Version, _abstract0.GlyphCount, _abstract0.Variety, _abstract0.UpgradeNote, _abstract0.MaterialNumber, _abstract0.IsCustom, _abstract0.GlobalCustomerId, _abstract0.Channel, _abstract0.ExpiryDate, MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_2(_abstract0.ActivatedStatus), _abstract0.IsUnavailable, _abstract0.ImportScope, _abstract0.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData _abstract1)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1(_abstract1.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData _abstract2)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1(_abstract2.Id ?? throw new System.ArgumentNullException(), _abstract2.PimId, _abstract2.Name ?? throw new System.ArgumentNullException(), _abstract2.Md5, _abstract2.PsName, _abstract2.FontSenseId, _abstract2.Format, _abstract2.Version, _abstract2.GlyphCount, _abstract2.Variety, _abstract2.UpgradeNote, _abstract2.MaterialNumber, _abstract2.IsCustom, _abstract2.GlobalCustomerId, _abstract2.TypographicSubFamilyName, _abstract2.TypographyFamilyName, _abstract2.Channel, _abstract2.ExpiryDate, _abstract2.VariationIdentifier, _abstract2.VersionSequence, MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_3(_abstract2.ActivatedStatus), _abstract2.IsUnavailable, _abstract2.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData _abstract3)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1(_abstract3.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_2 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_2(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_2 entityData = null;
        if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_2(data.ActivationState ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_3 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_3(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_3 entityData = null;
        if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_3(data.ActivationState ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_1 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_1(global::Quanero.Strawberry.GraphClient.State.FoundryData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_1 entityData = null;
        if (data.__typename.Equals("Foundry", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry_1(data.Name ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_1 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_1(global::Quanero.Strawberry.GraphClient.State.StyleConnectionData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_1 entityData = null;
        if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
        {
            if (data.TotalCount is not { } totalCount)
            {
                throw new System.ArgumentNullException();
            }
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection_1(totalCount, MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1NonNullableArray(data.Nodes), data.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1> MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1NonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData> list)
    {
        if (list == null)
        {
            return null;
        }
        var new_list = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1>();
        foreach (global::Quanero.Strawberry.GraphClient.State.IStyleData item in list)
        {
            new_list.Add(MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1(item));
        }
        return new_list;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1 MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
    {
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1 entityData;
        if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData _abstract0)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle_1(_abstract0.Id ?? throw new System.ArgumentNullException(), _abstract0.Name ?? throw new System.ArgumentNullException(), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_1(_abstract0.AccessRequestStatus), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_2(_abstract0.Classification), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_2(_abstract0.Variations), _abstract0.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData _abstract1)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle_1(_abstract1.Id ?? throw new System.ArgumentNullException(), _abstract1.Name ?? throw new System.ArgumentNullException(), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_3(_abstract1.Classification), MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_3(_abstract1.Variations), _abstract1.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_1 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_1(global::Quanero.Strawberry.GraphClient.State.AccessRequestStatusData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_1 entityData = null;
        if (data.__typename.Equals("AccessRequestStatus", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus_1(data.Accesses, data.IsAccessRequested);
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_2 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_2(global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_2 entityData = null;
        if (data.__typename.Equals("ClassificationInfo", global::System.StringComparison.Ordinal))
        {
            if (data.Weight is not { } weight)
            {
                throw new System.ArgumentNullException();
            }
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_2(weight, data.Stretch ?? throw new System.ArgumentNullException(), data.Style ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_2 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_2(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_2 entityData = null;
        if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_2(MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2NonNullableArray(data.Nodes), data.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2> MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2NonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> list)
    {
        if (list == null)
        {
            return null;
        }
        var new_list = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2>();
        foreach (global::Quanero.Strawberry.GraphClient.State.IVariationData item in list)
        {
            new_list.Add(MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2(item));
        }
        return new_list;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2 MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
    {
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2 entityData;
        if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData _abstract0)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2(_abstract0.Id ?? throw new System.ArgumentNullException(), _abstract0.PimId, _abstract0.Name ?? throw new System.ArgumentNullException(), _abstract0.Md5, _abstract0.PsName, _abstract0.FontSenseId, _abstract0.Format, _abstract0.Version, _abstract0.GlyphCount, _abstract0.Variety, _abstract0.UpgradeNote, _abstract0.MaterialNumber, _abstract0.IsCustom, _abstract0.GlobalCustomerId, _abstract0.Channel, _abstract0.ExpiryDate, MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_4(_abstract0.ActivatedStatus), _abstract0.IsUnavailable, _abstract0.ImportScope, _abstract0.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData _abstract1)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_2(_abstract1.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData _abstract2)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2(_abstract2.Id ?? throw new System.ArgumentNullException(), _abstract2.PimId, _abstract2.Name ?? throw new System.ArgumentNullException(), _abstract2.Md5, _abstract2.PsName, _abstract2.FontSenseId, _abstract2.Format, _abstract2.Version, _abstract2.GlyphCount, _abstract2.Variety, _abstract2.UpgradeNote, _abstract2.MaterialNumber, _abstract2.IsCustom, _abstract2.GlobalCustomerId, _abstract2.TypographicSubFamilyName, _abstract2.TypographyFamilyName, _abstract2.Channel, _abstract2.ExpiryDate, _abstract2.VariationIdentifier, _abstract2.VersionSequence, MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_5(_abstract2.ActivatedStatus), _abstract2.IsUnavailable, _abstract2.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData _abstract3)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_2(_abstract3.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_4 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_4(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_4 entityData = null;
        if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_4(data.ActivationState ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_5 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_5(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_5 entityData = null;
        if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_5(data.ActivationState ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_3 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_3(global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_3 entityData = null;
        if (data.__typename.Equals("ClassificationInfo", global::System.StringComparison.Ordinal))
        {
            if (data.Weight is not { } weight)
            {
                throw new System.ArgumentNullException();
            }
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_3(weight, data.Stretch ?? throw new System.ArgumentNullException(), data.Style ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_3 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_3(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_3 entityData = null;
        if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_3(MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3NonNullableArray(data.Nodes), data.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3> MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3NonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> list)
    {
        if (list == null)
        {
            return null;
        }
        var new_list = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3>();
        foreach (global::Quanero.Strawberry.GraphClient.State.IVariationData item in list)
        {
            new_list.Add(MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3(item));
        }
        return new_list;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3 MapNonNullableIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
    {
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3 entityData;
        if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData _abstract0)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3(_abstract0.Id ?? throw new System.ArgumentNullException(), _abstract0.PimId, _abstract0.Name ?? throw new System.ArgumentNullException(), _abstract0.Md5, _abstract0.PsName, _abstract0.FontSenseId, _abstract0.Format, _abstract0.Version, _abstract0.GlyphCount, _abstract0.Variety, _abstract0.UpgradeNote, _abstract0.MaterialNumber, _abstract0.IsCustom, _abstract0.GlobalCustomerId, _abstract0.Channel, _abstract0.ExpiryDate, MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_6(_abstract0.ActivatedStatus), _abstract0.IsUnavailable, _abstract0.ImportScope, _abstract0.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData _abstract1)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_3(_abstract1.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData _abstract2)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3(_abstract2.Id ?? throw new System.ArgumentNullException(), _abstract2.PimId, _abstract2.Name ?? throw new System.ArgumentNullException(), _abstract2.Md5, _abstract2.PsName, _abstract2.FontSenseId, _abstract2.Format, _abstract2.Version, _abstract2.GlyphCount, _abstract2.Variety, _abstract2.UpgradeNote, _abstract2.MaterialNumber, _abstract2.IsCustom, _abstract2.GlobalCustomerId, _abstract2.TypographicSubFamilyName, _abstract2.TypographyFamilyName, _abstract2.Channel, _abstract2.ExpiryDate, _abstract2.VariationIdentifier, _abstract2.VersionSequence, MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_7(_abstract2.ActivatedStatus), _abstract2.IsUnavailable, _abstract2.__typename ?? throw new System.ArgumentNullException());
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData _abstract3)
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_3(_abstract3.__typename ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_6 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_6(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_6 entityData = null;
        if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_6(data.ActivationState ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    private global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_7 MapIGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_7(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData data)
    {
        if (data == null)
        {
            return null;
        }
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_7 entityData = null;
        if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
        {
            entityData = new global::Quanero.Strawberry.GraphClient.GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_7(data.ActivationState ?? throw new System.ArgumentNullException());
        }
        else
        {
            throw new global::System.NotSupportedException();
        }
        return entityData;
    }

    object global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot)
    {
        return Create(dataInfo, snapshot);
    }
}
