using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Quanero.Strawberry.GraphClient;
using Quanero.Strawberry.GraphClient.State;

#nullable enable

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class ActivateFamilyResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<ActivateFamilyResult>
    {
        public ActivateFamilyResultFactory()
        {
        }
    

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(IActivateFamilyResult);

        public ActivateFamilyResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot = null!)
        {
            if (dataInfo is not ActivateFamilyResultInfo resultDataInfo)
            {
                throw new global::System.ArgumentException("ActivateFamilyResultInfo expected.");
            }
            return new ActivateFamilyResult(MapIActivateFamily_ActivateFamily(resultDataInfo.ActivateFamily));
        }

        private IActivateFamily_ActivateFamily? MapIActivateFamily_ActivateFamily(global::Quanero.Strawberry.GraphClient.State.ActivateFamilyResponseData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily? result = null;
            if (data.__typename.Equals("ActivateFamilyResponse", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_ActivateFamilyResponse(MapIActivateFamily_ActivateFamily_ErrorsNonNullableArray(data.Errors), MapIActivateFamily_ActivateFamily_Families(data.Families));
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Errors>? MapIActivateFamily_ActivateFamily_ErrorsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? list)
        {
            if (list is null)
            {
                return null;
            }

            var result = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Errors>();
            foreach (var resultItem in list)
            {
                result.Add(MapNonNullableIActivateFamily_ActivateFamily_Errors(resultItem));
            }

            return result;
        }

        private IActivateFamily_ActivateFamily_Errors MapNonNullableIActivateFamily_ActivateFamily_Errors(global::Quanero.Strawberry.GraphClient.State.ErrorDetailData data)
        {
            global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Errors? result = null;
            if (data.__typename.Equals("ErrorDetail", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Errors_ErrorDetail(data.Code ?? throw new global::System.ArgumentNullException(), data.Field, data.Message ?? throw new global::System.ArgumentNullException());
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families? MapIActivateFamily_ActivateFamily_Families(global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families? result = null;
            if (data.__typename.Equals("FamilyConnection", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_FamilyConnection(data.TotalCount ?? throw new global::System.ArgumentNullException(), data.TotalStyleCount, data.TotalVariationCount, MapIActivateFamily_ActivateFamily_Families_NodesNonNullableArray(data.Nodes));
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes>? MapIActivateFamily_ActivateFamily_Families_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData>? list)
        {
            if (list is null)
            {
                return null;
            }

            var result = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes>();
            foreach (var resultItem in list)
            {
                result.Add(MapNonNullableIActivateFamily_ActivateFamily_Families_Nodes(resultItem));
            }

            return result;
        }

        private IActivateFamily_ActivateFamily_Families_Nodes MapNonNullableIActivateFamily_ActivateFamily_Families_Nodes(global::Quanero.Strawberry.GraphClient.State.IFamilyData data)
        {
            global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes? result = null;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData)
            {
            result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_ImportedFamily();
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData d1)
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_InventoryFamily(d1.Id ?? throw new global::System.ArgumentNullException(), MapIActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus(d1.ActivatedStatus), MapIActivateFamily_ActivateFamily_Families_Nodes_Styles(d1.Styles));
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus? MapIActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus? result = null;
            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus_ActivatedStatus(data.ActivationState ?? throw new global::System.ArgumentNullException(), data.ActivatedOn, data.DeactivatedOn);
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles? MapIActivateFamily_ActivateFamily_Families_Nodes_Styles(global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles? result = null;
            if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_Styles_StyleConnection(MapIActivateFamily_ActivateFamily_Families_Nodes_Styles_NodesNonNullableArray(data.Nodes));
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes>? MapIActivateFamily_ActivateFamily_Families_Nodes_Styles_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData>? list)
        {
            if (list is null)
            {
                return null;
            }

            var result = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes>();
            foreach (var resultItem in list)
            {
                result.Add(MapNonNullableIActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes(resultItem));
            }

            return result;
        }

        private IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes MapNonNullableIActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes? result = null;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData)
            {
            result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_ImportedStyle();
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData d1)
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_InventoryStyle(d1.Id ?? throw new global::System.ArgumentNullException(), MapIActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations(d1.Variations));
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations? MapIActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations? result = null;
            if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_VariationConnection(MapIActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_NodesNonNullableArray(data.Nodes));
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes>? MapIActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? list)
        {
            if (list is null)
            {
                return null;
            }

            var result = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes>();
            foreach (var resultItem in list)
            {
                result.Add(MapNonNullableIActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes(resultItem));
            }

            return result;
        }

        private IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes MapNonNullableIActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes? result = null;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData)
            {
            result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation();
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData)
            {
            result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation();
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData d3)
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(d3.Id ?? throw new global::System.ArgumentNullException(), d3.Md5, MapIActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(d3.ActivatedStatus));
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData)
            {
            result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation();
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus? MapIActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus? result = null;
            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(data.ActivationState ?? throw new global::System.ArgumentNullException());
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        object global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            return Create(dataInfo, snapshot);
        }
    }
}
