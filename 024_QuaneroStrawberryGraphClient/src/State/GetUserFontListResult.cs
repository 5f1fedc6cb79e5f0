using System.Collections.Generic;
using System;
using System.Collections.Immutable;
using System.CodeDom.Compiler;
using StrawberryShake;


namespace Quanero.Strawberry.GraphClient.State
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetUserFontListResultFactory : StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.GetUserFontListResult>
        , StrawberryShake.IOperationResultDataFactory
    {
        public GetUserFontListResultFactory()
        {
        }

        System.Type StrawberryShake.IOperationResultDataFactory.ResultType
        => typeof(global::Quanero.Strawberry.GraphClient.IGetUserFontListResult);

        public global::Quanero.Strawberry.GraphClient.GetUserFontListResult Create(StrawberryShake.IOperationResultDataInfo dataInfo, StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetUserFontListResultInfo l0)
            {
                return new global::Quanero.Strawberry.GraphClient.GetUserFontListResult(MapIGetUserFontList_GetStylesOfAllFontLists(l0.GetStylesOfAllFontLists));
            }
            else
            {
                throw new System.ArgumentException("GetUserFontListResultInfo expected.");
            }
        }

        private global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists? MapIGetUserFontList_GetStylesOfAllFontLists(global::Quanero.Strawberry.GraphClient.State.getStylesOfAllFontListsResponseData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists returnValue = default !;
            if (data.__typename.Equals("getStylesOfAllFontListsResponse", System.StringComparison.Ordinal))
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetUserFontList_GetStylesOfAllFontLists_getStylesOfAllFontListsResponse(MapIGetUserFontList_GetStylesOfAllFontLists_Styles(data.Styles));
            }
            else
            {
                throw new System.NotSupportedException();
            }

            return returnValue;
        }

        private global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles? MapIGetUserFontList_GetStylesOfAllFontLists_Styles(global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles returnValue = default !;
            if (data.__typename.Equals("StyleConnection", System.StringComparison.Ordinal))
            {
                int? l0 = data.TotalCount;
                if (l0 is null)
                {
                    throw new System.ArgumentNullException();
                }

                returnValue = new global::Quanero.Strawberry.GraphClient.GetUserFontList_GetStylesOfAllFontLists_Styles_StyleConnection((int)l0, MapIGetUserFontList_GetStylesOfAllFontLists_Styles_NodesNonNullableArray(data.Nodes), MapNonNullableIGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo(data.PageInfo ?? throw new System.ArgumentNullException()));
            }
            else
            {
                throw new System.NotSupportedException();
            }

            return returnValue;
        }

        private System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes>? MapIGetUserFontList_GetStylesOfAllFontLists_Styles_NodesNonNullableArray(System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData>? list)
        {
            if (list is null)
            {
                return null;
            }

            var returnValue = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes>();
            foreach (global::Quanero.Strawberry.GraphClient.State.IStyleData item in list)
            {
                returnValue.Add(MapNonNullableIGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes(item));
            }

            return returnValue;
        }

        private global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes MapNonNullableIGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes returnValue = default !;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData sb1)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_ImportedStyle(sb1.__typename ?? throw new System.ArgumentNullException(), sb1.Id ?? throw new System.ArgumentNullException(), MapIGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations(sb1.Variations));
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData sb2)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_InventoryStyle(sb2.__typename ?? throw new System.ArgumentNullException(), sb2.Id ?? throw new System.ArgumentNullException(), MapIGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations(sb2.Variations));
            }
            else
            {
                throw new System.NotSupportedException();
            }

            return returnValue;
        }

        private global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations? MapIGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations returnValue = default !;
            if (data.__typename.Equals("VariationConnection", System.StringComparison.Ordinal))
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_VariationConnection(data.__typename ?? throw new System.ArgumentNullException(), MapIGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_NodesNonNullableArray(data.Nodes));
            }
            else
            {
                throw new System.NotSupportedException();
            }

            return returnValue;
        }

        private System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes>? MapIGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_NodesNonNullableArray(System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? list)
        {
            if (list is null)
            {
                return null;
            }

            var returnValue = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes>();
            foreach (global::Quanero.Strawberry.GraphClient.State.IVariationData item in list)
            {
                returnValue.Add(MapNonNullableIGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes(item));
            }

            return returnValue;
        }

        private global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes MapNonNullableIGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes returnValue = default !;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData sb1)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation(sb1.__typename ?? throw new System.ArgumentNullException(), sb1.Md5, sb1.PsName);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData sb2)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedWebVariation(sb2.__typename ?? throw new System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData sb3)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(sb3.__typename ?? throw new System.ArgumentNullException(), sb3.Md5, sb3.PsName);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData sb4)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryWebVariation(sb4.__typename ?? throw new System.ArgumentNullException());
            }
            else
            {
                throw new System.NotSupportedException();
            }

            return returnValue;
        }

        private global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo MapNonNullableIGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo(global::Quanero.Strawberry.GraphClient.State.PageInfoData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo returnValue = default !;
            if (data.__typename.Equals("PageInfo", System.StringComparison.Ordinal))
            {
                bool? l0 = data.HasNextPage;
                if (l0 is null)
                {
                    throw new System.ArgumentNullException();
                }

                int? l1 = data.PageSize;
                if (l1 is null)
                {
                    throw new System.ArgumentNullException();
                }

                int? l2 = data.PageNum;
                if (l2 is null)
                {
                    throw new System.ArgumentNullException();
                }

                returnValue = new global::Quanero.Strawberry.GraphClient.GetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo_PageInfo((bool)l0, (int)l1, (int)l2);
            }
            else
            {
                throw new System.NotSupportedException();
            }

            return returnValue;
        }

        object? StrawberryShake.IOperationResultDataFactory.Create(StrawberryShake.IOperationResultDataInfo dataInfo, StrawberryShake.IEntityStoreSnapshot? snapshot)
        => Create(dataInfo, snapshot);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetUserFontListResultInfo : StrawberryShake.IOperationResultDataInfo
    {
        public GetUserFontListResultInfo(global::Quanero.Strawberry.GraphClient.State.getStylesOfAllFontListsResponseData? getStylesOfAllFontLists)
        {
            GetStylesOfAllFontLists = getStylesOfAllFontLists;
        }

        public global::Quanero.Strawberry.GraphClient.State.getStylesOfAllFontListsResponseData? GetStylesOfAllFontLists
        {
            get;
        }

        public System.Collections.Generic.IReadOnlyCollection<StrawberryShake.EntityId> EntityIds
        => System.Array.Empty<StrawberryShake.EntityId>();

        public ulong Version
        => 0ul;

        public StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        => new GetUserFontListResultInfo(GetStylesOfAllFontLists);
    }
}
