/*
 * Builds the immutable GetSyncedVariationsResult from the raw data of a synced-variations query.
 * Create accepts only a GetSyncedVariationsResultInfo and hands its VariationCursorConnectionData
 * to the connection mapper. That mapper maps the node list item by item, then each desktop node's
 * activation status, then the cursor-based page info. Mappers select the result class by exact
 * __typename or by the runtime type of the data. They throw NotSupportedException for anything
 * else and ArgumentNullException for missing required fields. Nodes here carry only an Md5 and,
 * for the desktop kinds, an activation status.
 */
#nullable enable
#pragma warning disable CS0168
#pragma warning disable IDE0008
#pragma warning disable CA1822
#pragma warning disable CA1724
namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// A result data factory that is able to create immutable
    /// GetSyncedVariationsResult instances out of GetSyncedVariationsResultInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetSyncedVariationsResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<GetSyncedVariationsResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        public GetSyncedVariationsResultFactory()
        {
        }

        /// <summary>
        /// Names the IGetSyncedVariationsResult interface, not the concrete class that Create
        /// returns.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult);

        /// <summary>
        /// Any info other than GetSyncedVariationsResultInfo, null included, fails the pattern
        /// match and reaches the ArgumentException.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.GetSyncedVariationsResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
        {
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetSyncedVariationsResultInfo typedInfo)
            {
                return new GetSyncedVariationsResult(MapNonNullableIGetSyncedVariations_GetSyncedVariations(typedInfo.GetSyncedVariations));
            }
            
            throw new global::System.ArgumentException("GetSyncedVariationsResultInfo expected.");
        }

        /// <summary>
        /// Only the exact type name VariationCursorConnection is accepted. Nodes may be null, but a
        /// null PageInfo, a null mapped page info or a null TotalCount throws
        /// ArgumentNullException.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations MapNonNullableIGetSyncedVariations_GetSyncedVariations(global::Quanero.Strawberry.GraphClient.State.VariationCursorConnectionData data)
        {
            // Declared nullable, but every path either assigns it or throws.
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations? entityState = default;
            if (data.__typename.Equals("VariationCursorConnection", global::System.StringComparison.Ordinal))
            {
                entityState = 
                	new GetSyncedVariations_GetSyncedVariations_VariationCursorConnection(
                		nodes: MapIGetSyncedVariations_GetSyncedVariations_NodesNonNullableArray(data.Nodes),
                		pageInfo: MapNonNullableIGetSyncedVariations_GetSyncedVariations_PageInfo(data.PageInfo ?? throw new global::System.ArgumentNullException()) ?? throw new global::System.ArgumentNullException(),
                		totalCount: data.TotalCount ?? throw new global::System.ArgumentNullException()
                	)
                ;
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entityState;
        }
        /// <summary>
        /// Returns null for a null list; otherwise it returns a new list of the same length and
        /// order. For example, three nodes of which one is an ImportedWebVariationData give three
        /// results, and the web entry holds only its Md5.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes>? MapIGetSyncedVariations_GetSyncedVariations_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? list)
        {
            if (list == null)
            {
                return default;
            }

            var responseList = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes>();
            foreach (var item in list)
            {
                responseList.Add(MapNonNullableIGetSyncedVariations_GetSyncedVariations_Nodes(item));
            }
            return responseList;
        }


        /// <summary>
        /// Type tests run in the order imported desktop, imported web, inventory desktop, inventory
        /// web; any other type, or a null node, throws NotSupportedException. Md5 is copied even
        /// when null, so no node field is required at this level.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes MapNonNullableIGetSyncedVariations_GetSyncedVariations_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes entityState;
            
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData importedDesktopVariationData)
            {
            	// Desktop kinds also carry an activation status, which may be null; imported
            	// desktop uses the unsuffixed status mapper.
            	entityState = new GetSyncedVariations_GetSyncedVariations_Nodes_ImportedDesktopVariation(md5: importedDesktopVariationData.Md5, activatedStatus: MapIGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus(importedDesktopVariationData.ActivatedStatus));
            }
            else 
            {
            	if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData importedWebVariationData)
            	{
            		// Web kinds have no activation status and keep only Md5.
            		entityState = new GetSyncedVariations_GetSyncedVariations_Nodes_ImportedWebVariation(md5: importedWebVariationData.Md5);
            	}
            	else 
            	{
            		if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktopVariationData)
            		{
            			// Inventory desktop uses the _1 status mapper, so its status object is of
            			// the separate _1 type.
            			entityState = new GetSyncedVariations_GetSyncedVariations_Nodes_InventoryDesktopVariation(md5: inventoryDesktopVariationData.Md5, activatedStatus: MapIGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_1(inventoryDesktopVariationData.ActivatedStatus));
            		}
            		else 
            		{
            			if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData inventoryWebVariationData)
            			{
            				entityState = new GetSyncedVariations_GetSyncedVariations_Nodes_InventoryWebVariation(md5: inventoryWebVariationData.Md5);
            			}
            			else 
            			{
            				throw new global::System.NotSupportedException();
            			}
            		}
            	}
            }
            
            return entityState;
        }
        
        /// <summary>
        /// A null status maps to null. Otherwise the type name must be exactly ActivatedStatus and
        /// ActivationState must be non-null. ActivatedOn and DeactivatedOn are copied even when
        /// null, so a status with an ActivatedOn but no DeactivatedOn maps with DeactivatedOn null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus? MapIGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData? data)
        {
            if (data == null)
            {
                return default;
            }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus? entityState = default;
            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                entityState = 
                	new GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus(
                		activationState: data.ActivationState ?? throw new global::System.ArgumentNullException(),
                		activatedOn: data.ActivatedOn,
                		deactivatedOn: data.DeactivatedOn
                	)
                ;
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entityState;
        }
        /// <summary>
        /// Same checks as the unsuffixed status mapper, but it returns the _1 status type used for
        /// inventory desktop nodes.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_1? MapIGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_1(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData? data)
        {
            if (data == null)
            {
                return default;
            }
            
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_1? entityState = default;
            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                entityState = 
                	new GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus_1(
                		activationState: data.ActivationState ?? throw new global::System.ArgumentNullException(),
                		activatedOn: data.ActivatedOn,
                		deactivatedOn: data.DeactivatedOn
                	)
                ;
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entityState;
        }
        /// <summary>
        /// Maps cursor paging data: the type name must be exactly PaginationCursorResponse and
        /// HasNextPage must be non-null, while EndCursor may be null. For example, HasNextPage
        /// false with a null EndCursor maps without error, but a null HasNextPage throws.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_PageInfo? MapNonNullableIGetSyncedVariations_GetSyncedVariations_PageInfo(global::Quanero.Strawberry.GraphClient.State.PaginationCursorResponseData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetSyncedVariations_GetSyncedVariations_PageInfo? entityState = default;
            if (data.__typename.Equals("PaginationCursorResponse", global::System.StringComparison.Ordinal))
            {
                entityState = 
                	new GetSyncedVariations_GetSyncedVariations_PageInfo_PaginationCursorResponse(
                		hasNextPage: data.HasNextPage ?? throw new global::System.ArgumentNullException(),
                		endCursor: data.EndCursor
                	)
                ;
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entityState;
        }

        /// <summary>
        /// Non-generic entry point that returns the typed Create result as object, so the same
        /// checks and exceptions apply.
        /// </summary>
        object? global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot? snapshot) => Create(dataInfo, snapshot);
    }
}
#pragma warning restore CA1724
#pragma warning restore CA1822
#pragma warning restore IDE0008
#pragma warning restore CS0168
