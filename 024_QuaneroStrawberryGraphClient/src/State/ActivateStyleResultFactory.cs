using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Quanero.Strawberry.GraphClient;
using Quanero.Strawberry.GraphClient.State;

#nullable enable

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class ActivateStyleResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<ActivateStyleResult>
    {
        public ActivateStyleResultFactory()
        {
        }
    

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(IActivateStyleResult);

        public ActivateStyleResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot = null!)
        {
            if (dataInfo is not ActivateStyleResultInfo resultDataInfo)
            {
                throw new global::System.ArgumentException("ActivateStyleResultInfo expected.");
            }
            return new ActivateStyleResult(MapIActivateStyle_ActivateStyle(resultDataInfo.ActivateStyle));
        }

        private IActivateStyle_ActivateStyle? MapIActivateStyle_ActivateStyle(global::Quanero.Strawberry.GraphClient.State.ActivateStyleResponseData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle? result = null;
            if (data.__typename.Equals("ActivateStyleResponse", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_ActivateStyleResponse(MapIActivateStyle_ActivateStyle_ErrorsNonNullableArray(data.Errors), data.Success ?? throw new global::System.ArgumentNullException(), MapIActivateStyle_ActivateStyle_Styles(data.Styles));
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Errors>? MapIActivateStyle_ActivateStyle_ErrorsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? list)
        {
            if (list is null)
            {
                return null;
            }

            var result = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Errors>();
            foreach (var resultItem in list)
            {
                result.Add(MapNonNullableIActivateStyle_ActivateStyle_Errors(resultItem));
            }

            return result;
        }

        private IActivateStyle_ActivateStyle_Errors MapNonNullableIActivateStyle_ActivateStyle_Errors(global::Quanero.Strawberry.GraphClient.State.ErrorDetailData data)
        {
            global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Errors? result = null;
            if (data.__typename.Equals("ErrorDetail", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_Errors_ErrorDetail(data.Code ?? throw new global::System.ArgumentNullException(), data.Field, data.Message ?? throw new global::System.ArgumentNullException());
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles? MapIActivateStyle_ActivateStyle_Styles(global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles? result = null;
            if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_Styles_StyleConnection(MapIActivateStyle_ActivateStyle_Styles_NodesNonNullableArray(data.Nodes));
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes>? MapIActivateStyle_ActivateStyle_Styles_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData>? list)
        {
            if (list is null)
            {
                return null;
            }

            var result = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes>();
            foreach (var resultItem in list)
            {
                result.Add(MapNonNullableIActivateStyle_ActivateStyle_Styles_Nodes(resultItem));
            }

            return result;
        }

        private IActivateStyle_ActivateStyle_Styles_Nodes MapNonNullableIActivateStyle_ActivateStyle_Styles_Nodes(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes? result = null;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData)
            {
            result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_Styles_Nodes_ImportedStyle();
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData d1)
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_Styles_Nodes_InventoryStyle(d1.Id ?? throw new global::System.ArgumentNullException(), MapIActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus(d1.ActivatedStatus), MapIActivateStyle_ActivateStyle_Styles_Nodes_Variations(d1.Variations));
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus? MapIActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus? result = null;
            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus(data.ActivationState ?? throw new global::System.ArgumentNullException(), data.ActivatedOn, data.DeactivatedOn);
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_Variations? MapIActivateStyle_ActivateStyle_Styles_Nodes_Variations(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_Variations? result = null;
            if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_Styles_Nodes_Variations_VariationConnection(MapIActivateStyle_ActivateStyle_Styles_Nodes_Variations_NodesNonNullableArray(data.Nodes));
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes>? MapIActivateStyle_ActivateStyle_Styles_Nodes_Variations_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? list)
        {
            if (list is null)
            {
                return null;
            }

            var result = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes>();
            foreach (var resultItem in list)
            {
                result.Add(MapNonNullableIActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes(resultItem));
            }

            return result;
        }

        private IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes MapNonNullableIActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes? result = null;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData)
            {
            result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation();
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData)
            {
            result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation();
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData d3)
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(d3.Id ?? throw new global::System.ArgumentNullException(), d3.Md5, MapIActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus(d3.ActivatedStatus));
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData)
            {
            result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation();
            }
            else { throw new global::System.NotSupportedException(); }
            return result;
        }

        private global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus? MapIActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus? result = null;
            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(data.ActivationState ?? throw new global::System.ArgumentNullException(), data.ActivatedOn);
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
