/*
 * Builds the result of a synced-variations download-URL query from its stored data. Create accepts
 * only a GetFontBridgeDownloadUrlsResultInfo and maps its GetSyncedVariations cursor connection
 * into a node list, a cursor page info and a total count. Every variation keeps its Md5, and
 * inventory desktop variations also keep a SignedUrl. Connections and page info are matched by
 * ordinal __typename, nodes by runtime class, and an unknown type or a missing required field
 * throws.
 */
using System;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetFontBridgeDownloadUrlsResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.GetFontBridgeDownloadUrlsResult>,
        global::StrawberryShake.IOperationResultDataFactory
    {
        public GetFontBridgeDownloadUrlsResultFactory()
        {
        }

        /// <summary>
        /// Reports the result interface type, while the typed Create returns the concrete
        /// GetFontBridgeDownloadUrlsResult class.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult);

        /// <summary>
        /// Only GetSyncedVariations is read from the info; the snapshot argument is not used, and
        /// each call builds a new result object.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.GetFontBridgeDownloadUrlsResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetFontBridgeDownloadUrlsResultInfo info)
            {
                return
                    new global::Quanero.Strawberry.GraphClient.GetFontBridgeDownloadUrlsResult(
                        MapNonNullableIGetFontBridgeDownloadUrls_GetSyncedVariations(info.GetSyncedVariations));
            }

            // A null dataInfo also ends here, because a null value fails the pattern test.
            throw new global::System.ArgumentException("GetFontBridgeDownloadUrlsResultInfo expected.");
        }

        /// <summary>
        /// Expects non-null data, because __typename is read first, and the typename must be
        /// exactly VariationCursorConnection. Nodes are mapped first; PageInfo and TotalCount are
        /// then required and throw ArgumentNullException when missing. A null Nodes list is passed
        /// on as null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations MapNonNullableIGetFontBridgeDownloadUrls_GetSyncedVariations(
            global::Quanero.Strawberry.GraphClient.State.VariationCursorConnectionData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations entity = null;
            if (data.__typename.Equals("VariationCursorConnection", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFontBridgeDownloadUrls_GetSyncedVariations_VariationCursorConnection(
                        MapIGetFontBridgeDownloadUrls_GetSyncedVariations_NodesNonNullableArray(data.Nodes),
                        MapNonNullableIGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo(data.PageInfo ?? throw new global::System.ArgumentNullException()),
                        data.TotalCount ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// A null list maps to null. Otherwise each variation is mapped in order into a new list,
        /// and one unsupported variation throws for the whole list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes> MapIGetFontBridgeDownloadUrls_GetSyncedVariations_NodesNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> list)
        {
            if (list is null)
            {
                return null;
            }

            var l = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes>();

            foreach (var item in list)
            {
                l.Add(MapNonNullableIGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes(item));
            }

            return l;
        }

        /// <summary>
        /// Each of the four variation classes keeps only its Md5, passed on without a null check.
        /// InventoryDesktopVariationData also keeps SignedUrl, which is unchecked and may be null.
        /// Any other IVariationData class throws NotSupportedException.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes MapNonNullableIGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes(
            global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData importedDesktopVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedDesktopVariation(
                        importedDesktopVariationData.Md5);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData importedWebVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedWebVariation(
                        importedWebVariationData.Md5);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktopVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryDesktopVariation(
                        inventoryDesktopVariationData.Md5,
                        inventoryDesktopVariationData.SignedUrl);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData inventoryWebVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryWebVariation(
                        inventoryWebVariationData.Md5);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// The typename must be exactly PaginationCursorResponse. HasNextPage is required, while
        /// EndCursor is optional and may be null, for example on a page with no results.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo MapNonNullableIGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo(
            global::Quanero.Strawberry.GraphClient.State.PaginationCursorResponseData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo entity = null;
            if (data.__typename.Equals("PaginationCursorResponse", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo_PaginationCursorResponse(
                        data.HasNextPage ?? throw new global::System.ArgumentNullException(),
                        data.EndCursor);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Forwards the untyped call to the typed Create, so the same type check and exceptions
        /// apply.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot) =>
            Create(dataInfo, snapshot);
    }
}
