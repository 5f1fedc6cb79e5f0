using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class DeactivateFamiliesResultFactory
        : IOperationResultDataFactory<DeactivateFamiliesResult>
    {
        public DeactivateFamiliesResultFactory()
        {
        }

        Type IOperationResultDataFactory.ResultType => typeof(IDeactivateFamiliesResult);

        public DeactivateFamiliesResult Create(
            IOperationResultDataInfo dataInfo,
            IEntityStoreSnapshot? snapshot = default)
        {
            if (dataInfo is DeactivateFamiliesResultInfo typedDataInfo)
            {
                return new DeactivateFamiliesResult(MapIDeactivateFamilies_DeactivateFamilies(typedDataInfo.DeactivateFamilies));
            }
            throw new ArgumentException("DeactivateFamiliesResultInfo expected.");
        }

        private IDeactivateFamilies_DeactivateFamilies? MapIDeactivateFamilies_DeactivateFamilies(DeactivateFamiliesResponseData? data)
        {
            if (data == null)
            {
                return null;
            }

            IDeactivateFamilies_DeactivateFamilies? entity = default;

            if (data.__typename.Equals("DeactivateFamiliesResponse", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_DeactivateFamiliesResponse(MapIDeactivateFamilies_DeactivateFamilies_ErrorsNonNullableArray(data.Errors), MapIDeactivateFamilies_DeactivateFamilies_Families(data.Families));
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Errors> MapIDeactivateFamilies_DeactivateFamilies_ErrorsNonNullableArray(IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? list)
        {
            if (list == null)
            {
                return null!;
            }

            var items = new List<IDeactivateFamilies_DeactivateFamilies_Errors>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIDeactivateFamilies_DeactivateFamilies_Errors(item));
            }

            return items;
        }

        private IDeactivateFamilies_DeactivateFamilies_Errors MapNonNullableIDeactivateFamilies_DeactivateFamilies_Errors(global::Quanero.Strawberry.GraphClient.State.ErrorDetailData data)
        {
            IDeactivateFamilies_DeactivateFamilies_Errors? entity = default;

            if (data.__typename.Equals("ErrorDetail", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Errors_ErrorDetail(data.Code ?? throw new global::System.ArgumentNullException(), data.Field, data.Message ?? throw new global::System.ArgumentNullException());
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IDeactivateFamilies_DeactivateFamilies_Families? MapIDeactivateFamilies_DeactivateFamilies_Families(global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData? data)
        {
            if (data == null)
            {
                return null;
            }

            IDeactivateFamilies_DeactivateFamilies_Families? entity = default;

            if (data.__typename.Equals("FamilyConnection", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_FamilyConnection(MapIDeactivateFamilies_DeactivateFamilies_Families_NodesNonNullableArray(data.Nodes));
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes> MapIDeactivateFamilies_DeactivateFamilies_Families_NodesNonNullableArray(IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData>? list)
        {
            if (list == null)
            {
                return null!;
            }

            var items = new List<IDeactivateFamilies_DeactivateFamilies_Families_Nodes>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIDeactivateFamilies_DeactivateFamilies_Families_Nodes(item));
            }

            return items;
        }

        private IDeactivateFamilies_DeactivateFamilies_Families_Nodes MapNonNullableIDeactivateFamilies_DeactivateFamilies_Families_Nodes(global::Quanero.Strawberry.GraphClient.State.IFamilyData data)
        {
            IDeactivateFamilies_DeactivateFamilies_Families_Nodes? entity = default;

            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData importedFamilyDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_ImportedFamily();
            }

            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData inventoryFamilyDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_InventoryFamily(inventoryFamilyDataTypedData.Id ?? throw new global::System.ArgumentNullException(), MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus(inventoryFamilyDataTypedData.ActivatedStatus), MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles(inventoryFamilyDataTypedData.Styles));
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus? MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData? data)
        {
            if (data == null)
            {
                return null;
            }

            IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus? entity = default;

            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus_ActivatedStatus(data.ActivationState ?? throw new global::System.ArgumentNullException(), data.ActivatedOn, data.DeactivatedOn);
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles? MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles(global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? data)
        {
            if (data == null)
            {
                return null;
            }

            IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles? entity = default;

            if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_StyleConnection(MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_NodesNonNullableArray(data.Nodes));
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes> MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_NodesNonNullableArray(IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData>? list)
        {
            if (list == null)
            {
                return null!;
            }

            var items = new List<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes(item));
            }

            return items;
        }

        private IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes MapNonNullableIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes? entity = default;

            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData importedStyleDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_ImportedStyle();
            }

            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData inventoryStyleDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_InventoryStyle(inventoryStyleDataTypedData.Id ?? throw new global::System.ArgumentNullException(), MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations(inventoryStyleDataTypedData.Variations));
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations? MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? data)
        {
            if (data == null)
            {
                return null;
            }

            IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations? entity = default;

            if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_VariationConnection(MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_NodesNonNullableArray(data.Nodes));
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes> MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_NodesNonNullableArray(IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? list)
        {
            if (list == null)
            {
                return null!;
            }

            var items = new List<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes(item));
            }

            return items;
        }

        private IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes MapNonNullableIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes? entity = default;

            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData importedDesktopVariationDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation();
            }

            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData importedWebVariationDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation();
            }

            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktopVariationDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(inventoryDesktopVariationDataTypedData.Id ?? throw new global::System.ArgumentNullException(), inventoryDesktopVariationDataTypedData.Md5, MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(inventoryDesktopVariationDataTypedData.ActivatedStatus));
            }

            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData inventoryWebVariationDataTypedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation();
            }

            else
            {
                throw new global::System.NotSupportedException();
            }


            return entity;
        }

        private IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus? MapIDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData? data)
        {
            if (data == null)
            {
                return null;
            }

            IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus? entity = default;

            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                entity = new global::Quanero.Strawberry.GraphClient.DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(data.ActivationState ?? throw new global::System.ArgumentNullException());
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
