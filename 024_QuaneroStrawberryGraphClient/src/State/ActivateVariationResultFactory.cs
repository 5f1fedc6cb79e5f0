using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class ActivateVariationResultFactory
        : IOperationResultDataFactory<ActivateVariationResult>
    {
        public ActivateVariationResultFactory()
        {
        }

        Type IOperationResultDataFactory.ResultType => typeof(IActivateVariationResult);

        public ActivateVariationResult Create(
            IOperationResultDataInfo dataInfo,
            IEntityStoreSnapshot? snapshot = default)
        {
            if (dataInfo is ActivateVariationResultInfo typedDataInfo)
            {
                return new ActivateVariationResult(MapIActivateVariation_ActivateVariation(typedDataInfo.ActivateVariation));
            }
            throw new ArgumentException("ActivateVariationResultInfo expected.");
        }

        private IActivateVariation_ActivateVariation? MapIActivateVariation_ActivateVariation(ActivateVariationResponseData? data)
        {
            if (data == null)
            {
                return null;
            }

            IActivateVariation_ActivateVariation? entity = default;

            if (data.__typename.Equals("ActivateVariationResponse", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.ActivateVariation_ActivateVariation_ActivateVariationResponse(MapIActivateVariation_ActivateVariation_ErrorsNonNullableArray(data.Errors), data.Success ?? throw new global::System.ArgumentNullException(), MapIActivateVariation_ActivateVariation_Styles(data.Styles));
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IReadOnlyList<IActivateVariation_ActivateVariation_Errors> MapIActivateVariation_ActivateVariation_ErrorsNonNullableArray(IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? list)
        {
            if (list == null)
            {
                return null!;
            }

            var items = new List<IActivateVariation_ActivateVariation_Errors>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIActivateVariation_ActivateVariation_Errors(item));
            }

            return items;
        }

        private IActivateVariation_ActivateVariation_Errors MapNonNullableIActivateVariation_ActivateVariation_Errors(global::Quanero.Strawberry.GraphClient.State.ErrorDetailData data)
        {
            IActivateVariation_ActivateVariation_Errors? entity = default;

            if (data.__typename.Equals("ErrorDetail", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.ActivateVariation_ActivateVariation_Errors_ErrorDetail(data.Code ?? throw new global::System.ArgumentNullException(), data.Field, data.Message ?? throw new global::System.ArgumentNullException());
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IActivateVariation_ActivateVariation_Styles? MapIActivateVariation_ActivateVariation_Styles(global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? data)
        {
            if (data == null)
            {
                return null;
            }

            IActivateVariation_ActivateVariation_Styles? entity = default;

            if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.ActivateVariation_ActivateVariation_Styles_StyleConnection(MapIActivateVariation_ActivateVariation_Styles_NodesNonNullableArray(data.Nodes));
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IReadOnlyList<IActivateVariation_ActivateVariation_Styles_Nodes> MapIActivateVariation_ActivateVariation_Styles_NodesNonNullableArray(IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData>? list)
        {
            if (list == null)
            {
                return null!;
            }

            var items = new List<IActivateVariation_ActivateVariation_Styles_Nodes>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIActivateVariation_ActivateVariation_Styles_Nodes(item));
            }

            return items;
        }

        private IActivateVariation_ActivateVariation_Styles_Nodes MapNonNullableIActivateVariation_ActivateVariation_Styles_Nodes(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            IActivateVariation_ActivateVariation_Styles_Nodes? entity = default;

            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData importedStyleDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.ActivateVariation_ActivateVariation_Styles_Nodes_ImportedStyle(MapIActivateVariation_ActivateVariation_Styles_Nodes_Variations(importedStyleDataTypedData.Variations));
            }

            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData inventoryStyleDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.ActivateVariation_ActivateVariation_Styles_Nodes_InventoryStyle(MapIActivateVariation_ActivateVariation_Styles_Nodes_Variations(inventoryStyleDataTypedData.Variations));
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IActivateVariation_ActivateVariation_Styles_Nodes_Variations? MapIActivateVariation_ActivateVariation_Styles_Nodes_Variations(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? data)
        {
            if (data == null)
            {
                return null;
            }

            IActivateVariation_ActivateVariation_Styles_Nodes_Variations? entity = default;

            if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.ActivateVariation_ActivateVariation_Styles_Nodes_Variations_VariationConnection(MapIActivateVariation_ActivateVariation_Styles_Nodes_Variations_NodesNonNullableArray(data.Nodes));
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IReadOnlyList<IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes> MapIActivateVariation_ActivateVariation_Styles_Nodes_Variations_NodesNonNullableArray(IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? list)
        {
            if (list == null)
            {
                return null!;
            }

            var items = new List<IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes(item));
            }

            return items;
        }

        private IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes MapNonNullableIActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes? entity = default;

            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData importedDesktopVariationDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation();
            }

            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData importedWebVariationDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation();
            }

            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktopVariationDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(inventoryDesktopVariationDataTypedData.Md5, MapIActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus(inventoryDesktopVariationDataTypedData.ActivatedStatus));
            }

            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData inventoryWebVariationDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation();
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus? MapIActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData? data)
        {
            if (data == null)
            {
                return null;
            }

            IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus? entity = default;

            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(data.ActivationState ?? throw new global::System.ArgumentNullException());
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        object? IOperationResultDataFactory.Create(
            IOperationResultDataInfo dataInfo,
            IEntityStoreSnapshot? snapshot) =>
            Create(dataInfo, snapshot);
    }
}
