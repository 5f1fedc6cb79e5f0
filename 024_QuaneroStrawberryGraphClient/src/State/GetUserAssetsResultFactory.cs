/*
 * Builds the immutable GetUserAssetsResult from the AssetConnectionData of a user assets query.
 * Create requires a GetUserAssetsResultInfo. The connection mapper then checks the exact
 * __typename, maps the required node list element by element, and maps the offset-style page info.
 * Each node is a folder, font list, font project or web project, picked by runtime type, and each
 * one needs Id, Name, AssetType and __typename. Unlike the variation factories, a missing node
 * list here throws instead of mapping to null.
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
    /// GetUserAssetsResult instances out of GetUserAssetsResultInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetUserAssetsResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<GetUserAssetsResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        public GetUserAssetsResultFactory()
        {
        }

        /// <summary>
        /// Names IGetUserAssetsResult, not the concrete class that Create returns.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult);

        /// <summary>
        /// Only a GetUserAssetsResultInfo passes; other info types and null reach the
        /// ArgumentException.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.GetUserAssetsResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
        {
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetUserAssetsResultInfo typedInfo)
            {
                return new GetUserAssetsResult(MapNonNullableIGetUserAssets_GetAssets(typedInfo.GetAssets));
            }
            
            throw new global::System.ArgumentException("GetUserAssetsResultInfo expected.");
        }

        /// <summary>
        /// Only the exact type name AssetConnection is accepted. TotalCount, Nodes, PageInfo and
        /// __typename are all required, and the __typename just compared is also passed on to the
        /// result.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetUserAssets_GetAssets MapNonNullableIGetUserAssets_GetAssets(global::Quanero.Strawberry.GraphClient.State.AssetConnectionData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetUserAssets_GetAssets? entityState = default;
            if (data.__typename.Equals("AssetConnection", global::System.StringComparison.Ordinal))
            {
                entityState = 
                	new GetUserAssets_GetAssets_AssetConnection(
                		totalCount: data.TotalCount ?? throw new global::System.ArgumentNullException(),
                		nodes: MapNonNullableIGetUserAssets_GetAssets_NodesNonNullableArray(data.Nodes ?? throw new global::System.ArgumentNullException()),
                		pageInfo: MapNonNullableIGetUserAssets_GetAssets_PageInfo(data.PageInfo ?? throw new global::System.ArgumentNullException()),
                		__typename: data.__typename ?? throw new global::System.ArgumentNullException()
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
        /// Throws on a null list rather than returning null; an empty list maps to an empty list. A
        /// longer list maps to a new list in the same order, so a folder followed by a web project
        /// becomes a Folder result followed by a WebProject result.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetUserAssets_GetAssets_Nodes> MapNonNullableIGetUserAssets_GetAssets_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IAssetData> list)
        {
            if (list == null)
            {
                throw new global::System.ArgumentNullException();
            }

            var responseList = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetUserAssets_GetAssets_Nodes>();
            foreach (var item in list)
            {
                responseList.Add(MapNonNullableIGetUserAssets_GetAssets_Nodes(item));
            }
            return responseList;
        }


        /// <summary>
        /// Tests the runtime type in the order folder, font list, font project, web project; other
        /// IAssetData types and null elements throw NotSupportedException. Every branch demands the
        /// same four fields, so a FontListData with a null AssetType, for example, throws
        /// ArgumentNullException.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetUserAssets_GetAssets_Nodes MapNonNullableIGetUserAssets_GetAssets_Nodes(global::Quanero.Strawberry.GraphClient.State.IAssetData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetUserAssets_GetAssets_Nodes entityState;
            
            if (data is global::Quanero.Strawberry.GraphClient.State.FolderData folderData)
            {
            	entityState = new GetUserAssets_GetAssets_Nodes_Folder(id: folderData.Id ?? throw new global::System.ArgumentNullException(), name: folderData.Name ?? throw new global::System.ArgumentNullException(), assetType: folderData.AssetType ?? throw new global::System.ArgumentNullException(), __typename: folderData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else 
            {
            	if (data is global::Quanero.Strawberry.GraphClient.State.FontListData fontListData)
            	{
            		entityState = new GetUserAssets_GetAssets_Nodes_FontList(id: fontListData.Id ?? throw new global::System.ArgumentNullException(), name: fontListData.Name ?? throw new global::System.ArgumentNullException(), assetType: fontListData.AssetType ?? throw new global::System.ArgumentNullException(), __typename: fontListData.__typename ?? throw new global::System.ArgumentNullException());
            	}
            	else 
            	{
            		if (data is global::Quanero.Strawberry.GraphClient.State.FontProjectData fontProjectData)
            		{
            			entityState = new GetUserAssets_GetAssets_Nodes_FontProject(id: fontProjectData.Id ?? throw new global::System.ArgumentNullException(), name: fontProjectData.Name ?? throw new global::System.ArgumentNullException(), assetType: fontProjectData.AssetType ?? throw new global::System.ArgumentNullException(), __typename: fontProjectData.__typename ?? throw new global::System.ArgumentNullException());
            		}
            		else 
            		{
            			if (data is global::Quanero.Strawberry.GraphClient.State.WebProjectData webProjectData)
            			{
            				entityState = new GetUserAssets_GetAssets_Nodes_WebProject(id: webProjectData.Id ?? throw new global::System.ArgumentNullException(), name: webProjectData.Name ?? throw new global::System.ArgumentNullException(), assetType: webProjectData.AssetType ?? throw new global::System.ArgumentNullException(), __typename: webProjectData.__typename ?? throw new global::System.ArgumentNullException());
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
        /// Requires the exact type name PageInfo and non-null PageNum, PageSize and HasNextPage,
        /// and also copies __typename. The caller passes the nullable return on without its own
        /// check, but every path here either assigns a value or throws, so null never comes back.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetUserAssets_GetAssets_PageInfo? MapNonNullableIGetUserAssets_GetAssets_PageInfo(global::Quanero.Strawberry.GraphClient.State.PageInfoData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetUserAssets_GetAssets_PageInfo? entityState = default;
            if (data.__typename.Equals("PageInfo", global::System.StringComparison.Ordinal))
            {
                entityState = 
                	new GetUserAssets_GetAssets_PageInfo_PageInfo(
                		pageNum: data.PageNum ?? throw new global::System.ArgumentNullException(),
                		pageSize: data.PageSize ?? throw new global::System.ArgumentNullException(),
                		hasNextPage: data.HasNextPage ?? throw new global::System.ArgumentNullException(),
                		__typename: data.__typename ?? throw new global::System.ArgumentNullException()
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
        /// Non-generic entry point that returns the typed Create result as object.
        /// </summary>
        object? global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot? snapshot) => Create(dataInfo, snapshot);
    }
}
#pragma warning restore CA1724
#pragma warning restore CA1822
#pragma warning restore IDE0008
#pragma warning restore CS0168
