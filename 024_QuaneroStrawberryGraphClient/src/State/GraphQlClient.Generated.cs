#nullable enable

namespace Quanero.Strawberry.GraphClient.State
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsWithCursorResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetSyncedVariationsWithCursorResultInfo(
            global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData? getSyncedVariationsWithCursor)
        {
            GetSyncedVariationsWithCursor = getSyncedVariationsWithCursor;
        }

        public global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData? GetSyncedVariationsWithCursor { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<StrawberryShake.EntityId> EntityIds =>
            global::System.Array.Empty<StrawberryShake.EntityId>();

        public ulong Version => 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new global::Quanero.Strawberry.GraphClient.State.GetSyncedVariationsWithCursorResultInfo(
                this.GetSyncedVariationsWithCursor);
        }
    }
}

namespace Quanero.Strawberry.GraphClient.State
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsForThinClientWithCursorResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.GetSyncedVariationsForThinClientWithCursorResult>, global::StrawberryShake.IOperationResultDataFactory
    {
        System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType =>
            typeof(global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorResult);

        public GetSyncedVariationsForThinClientWithCursorResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetSyncedVariationsForThinClientWithCursorResultInfo
                info)
            {
                return new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsForThinClientWithCursorResult(
                    MapIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor(
                        info.GetSyncedVariationsWithCursor));
            }
            else
            {
                throw new System.ArgumentException(
                    "GetSyncedVariationsForThinClientWithCursorResultInfo expected.");
            }
        }

        private global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor? MapIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor(
            global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData? data)
        {
            if (data is null)
            {
                return null;
            }
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor? returnValue = null;
            if ((data?.__typename.Equals(
                    "VariationConnectionWithCursor",
                    System.StringComparison.Ordinal)) ?? false)
            {
                System.Int32? totalCount = data.TotalCount;
                if (!totalCount.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                returnValue = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_VariationConnectionWithCursor(
                    totalCount.GetValueOrDefault(),
                    MapNonNullableIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo(
                        data.PageInfo ??
                            throw new System.ArgumentNullException()),
                    MapIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_NodesNonNullableArray(
                        data.Nodes));
            }
            else
            {
                throw new System.NotSupportedException();
            }
            return returnValue;
        }

        private global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo MapNonNullableIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo(
            global::Quanero.Strawberry.GraphClient.State.PageInfoWithCursorData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo? returnValue = default!;
            if (data.__typename.Equals(
                "PageInfoWithCursor",
                System.StringComparison.Ordinal))
            {
                System.Boolean? hasNextPage = data.HasNextPage;
                if (!hasNextPage.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                var hasNextPageValue = hasNextPage.GetValueOrDefault();
                System.Int32? after = data.After;
                if (!after.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                returnValue = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo_PageInfoWithCursor(
                    hasNextPageValue,
                    after.GetValueOrDefault());
            }
            else
            {
                throw new System.NotSupportedException();
            }
            return returnValue;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes>? MapIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_NodesNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? list)
        {
            if (list is null)
            {
                return null;
            }
            var returnValue = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes>();
            foreach (var item in list)
            {
                returnValue.Add(
                    MapNonNullableIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes(
                        item));
            }
            return returnValue;
        }

        private global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes MapNonNullableIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes(
            global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes? returnValue = default!;
            if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktop)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation(
                    inventoryDesktop.__typename ?? throw new System.ArgumentNullException(),
                    inventoryDesktop.Md5,
                    MapIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                        inventoryDesktop.SyncStatus),
                    inventoryDesktop.Id ?? throw new System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData
                inventoryWeb)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation(
                    inventoryWeb.__typename ?? throw new System.ArgumentNullException(),
                    inventoryWeb.Md5,
                    MapIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                        inventoryWeb.SyncStatus));
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData
                importedDesktop)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation(
                    importedDesktop.__typename ?? throw new System.ArgumentNullException(),
                    importedDesktop.Md5,
                    MapIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                        importedDesktop.SyncStatus),
                    importedDesktop.Id ?? throw new System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData
                importedWeb)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation(
                    importedWeb.__typename ?? throw new System.ArgumentNullException(),
                    importedWeb.Md5,
                    MapIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
                        importedWeb.SyncStatus));
            }
            else
            {
                throw new System.NotSupportedException();
            }
            return returnValue;
        }

        private global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? MapIGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus(
            global::Quanero.Strawberry.GraphClient.State.SyncStatusData? data)
        {
            if (data is null)
            {
                return null;
            }
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? returnValue = null;
            if ((data?.__typename.Equals(
                    "SyncStatus",
                    System.StringComparison.Ordinal)) ?? false)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus(
                    data.SyncedState,
                    data.After,
                    data.__typename ?? throw new System.ArgumentNullException());
            }
            else
            {
                throw new System.NotSupportedException();
            }
            return returnValue;
        }

        object? global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot) =>
            Create(dataInfo, snapshot);
    }
}

namespace Quanero.Strawberry.GraphClient.State
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsForThinClientWithCursorResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetSyncedVariationsForThinClientWithCursorResultInfo(
            global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData? getSyncedVariationsWithCursor)
        {
            GetSyncedVariationsWithCursor = getSyncedVariationsWithCursor;
        }

        public global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData? GetSyncedVariationsWithCursor { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<StrawberryShake.EntityId> EntityIds =>
            global::System.Array.Empty<StrawberryShake.EntityId>();

        public ulong Version => 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new global::Quanero.Strawberry.GraphClient.State.GetSyncedVariationsForThinClientWithCursorResultInfo(
                this.GetSyncedVariationsWithCursor);
        }
    }
}

namespace Quanero.Strawberry.GraphClient.State
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrlResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.GetDownloadUrlResult>, global::StrawberryShake.IOperationResultDataFactory
    {
        System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType =>
            typeof(global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult);

        public GetDownloadUrlResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetDownloadUrlResultInfo info)
            {
                return new global::Quanero.Strawberry.GraphClient.GetDownloadUrlResult(
                    MapIGetDownloadUrl_GetDownloadUrl(info.GetDownloadUrl),
                    MapIGetDownloadUrl_GetSyncedVariations(info.GetSyncedVariations));
            }
            else
            {
                throw new System.ArgumentException("GetDownloadUrlResultInfo expected.");
            }
        }

        private global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations? MapIGetDownloadUrl_GetSyncedVariations(
            global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? data)
        {
            if (data is null)
            {
                return null;
            }
            global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations? returnValue = null;
            if ((data?.__typename.Equals(
                    "VariationConnection",
                    System.StringComparison.Ordinal)) ?? false)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetSyncedVariations_VariationConnection(
                    MapIGetDownloadUrl_GetSyncedVariations_NodesNonNullableArray(data.Nodes));
            }
            else
            {
                throw new System.NotSupportedException();
            }
            return returnValue;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations_Nodes>? MapIGetDownloadUrl_GetSyncedVariations_NodesNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? list)
        {
            if (list is null)
            {
                return null;
            }
            var returnValue = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations_Nodes>();
            foreach (var item in list)
            {
                returnValue.Add(
                    MapNonNullableIGetDownloadUrl_GetSyncedVariations_Nodes(item));
            }
            return returnValue;
        }

        private global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations_Nodes MapNonNullableIGetDownloadUrl_GetSyncedVariations_Nodes(
            global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations_Nodes? returnValue = default!;
            if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktop)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetSyncedVariations_Nodes_InventoryDesktopVariation(
                    inventoryDesktop.__typename ?? throw new System.ArgumentNullException(),
                    inventoryDesktop.Md5,
                    inventoryDesktop.SignedUrl);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData
                inventoryWeb)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetSyncedVariations_Nodes_InventoryWebVariation(
                    inventoryWeb.__typename ?? throw new System.ArgumentNullException(),
                    inventoryWeb.Md5,
                    inventoryWeb.SignedUrl);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData
                importedDesktop)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetSyncedVariations_Nodes_ImportedDesktopVariation(
                    importedDesktop.__typename ?? throw new System.ArgumentNullException(),
                    importedDesktop.Md5,
                    importedDesktop.SignedUrl);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData
                importedWeb)
            {
                returnValue = new global::Quanero.Strawberry.GraphClient.GetDownloadUrl_GetSyncedVariations_Nodes_ImportedWebVariation(
                    importedWeb.__typename ?? throw new System.ArgumentNullException(),
                    importedWeb.Md5,
                    importedWeb.SignedUrl);
            }
            else
            {
                throw new System.NotSupportedException();
            }
            return returnValue;
        }

        object? global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot) =>
            Create(dataInfo, snapshot);
    }
}

namespace Quanero.Strawberry.GraphClient.State
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrlResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetDownloadUrlResultInfo(
            global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? getSyncedVariations)
        {
            GetSyncedVariations = getSyncedVariations;
        }

        public global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? GetSyncedVariations { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<StrawberryShake.EntityId> EntityIds =>
            global::System.Array.Empty<StrawberryShake.EntityId>();

        public ulong Version => 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new global::Quanero.Strawberry.GraphClient.State.GetDownloadUrlResultInfo(
                this.GetSyncedVariations);
        }
    }
}
