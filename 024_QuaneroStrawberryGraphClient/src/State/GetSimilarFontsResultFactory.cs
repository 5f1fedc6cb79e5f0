/*
 * Turns the raw data of a similar-fonts query into the immutable GetSimilarFontsResult object
 * tree. Create checks that it was handed a GetSimilarFontsResultInfo and passes its
 * VariationConnectionData down a chain of private Map methods. The connection is mapped first,
 * then its node list element by element, then each node's user access, its style and the style's
 * family, and then the page info. Each mapper picks the concrete result class from the exact
 * __typename string or from the runtime type of the data object. It throws NotSupportedException
 * for anything else and ArgumentNullException when a field the result needs is null. The factory
 * holds no state, so calls may come in any order.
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
    /// GetSimilarFontsResult instances out of GetSimilarFontsResultInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetSimilarFontsResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<GetSimilarFontsResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        public GetSimilarFontsResultFactory()
        {
        }

        /// <summary>
        /// Reached only through the non-generic factory interface; it names the
        /// IGetSimilarFontsResult interface, not the concrete class that Create returns.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult);

        /// <summary>
        /// Only a GetSimilarFontsResultInfo is accepted; any other info type, and null, fails the
        /// pattern match and falls through to the ArgumentException.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.GetSimilarFontsResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
        {
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetSimilarFontsResultInfo typedInfo)
            {
                // The whole object tree is built eagerly in this call, so a missing required field
                // or an unknown type name anywhere in the response surfaces as an exception from
                // Create itself.
                return new GetSimilarFontsResult(MapNonNullableIGetSimilarFonts_GetSimilarFonts(typedInfo.GetSimilarFonts));
            }
            
            throw new global::System.ArgumentException("GetSimilarFontsResultInfo expected.");
        }

        /// <summary>
        /// Maps the top-level connection; only the exact type name VariationConnection is accepted,
        /// because the Ordinal comparison is case-sensitive, so a value such as variationConnection
        /// leads to NotSupportedException.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts MapNonNullableIGetSimilarFonts_GetSimilarFonts(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData data)
        {
            // Declared nullable, but every path either assigns it or throws, so the method never
            // returns null.
            global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts? entityState = default;
            if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
            {
                // Nodes may be null and pass through as null, while PageInfo and TotalCount must
                // be present: a null PageInfo throws before it is mapped, and a null mapped page
                // info throws after mapping.
                entityState = 
                	new GetSimilarFonts_GetSimilarFonts_VariationConnection(
                		nodes: MapIGetSimilarFonts_GetSimilarFonts_NodesNonNullableArray(data.Nodes),
                		pageInfo: MapNonNullableIGetSimilarFonts_GetSimilarFonts_PageInfo(data.PageInfo ?? throw new global::System.ArgumentNullException()) ?? throw new global::System.ArgumentNullException(),
                		totalCount: data.TotalCount ?? throw new global::System.ArgumentNullException()
                	)
                ;
            }
            else
            {
                // Reached for any other type name; no partial result is built.
                throw new global::System.NotSupportedException();
            }
            
            return entityState;
        }
        /// <summary>
        /// Returns null for a null list, not an empty one; an empty list gives an empty list, and
        /// otherwise each element is mapped in order into a new List of the same length.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes>? MapIGetSimilarFonts_GetSimilarFonts_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? list)
        {
            if (list == null)
            {
                return default;
            }

            var responseList = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes>();
            // Example: a list holding an InventoryDesktopVariationData and then an
            // ImportedWebVariationData becomes two entries, an InventoryDesktopVariation result
            // followed by an ImportedWebVariation result; a null element matches no type test and
            // throws NotSupportedException.
            foreach (var item in list)
            {
                responseList.Add(MapNonNullableIGetSimilarFonts_GetSimilarFonts_Nodes(item));
            }
            return responseList;
        }


        /// <summary>
        /// Picks the result class by testing the node's runtime type in a fixed order: imported
        /// desktop, imported web, inventory desktop, inventory web. Imported variations keep only
        /// their type name, while inventory variations also carry an id, a name and descriptive
        /// fields.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes MapNonNullableIGetSimilarFonts_GetSimilarFonts_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes entityState;
            
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData importedDesktopVariationData)
            {
            	// Both imported kinds need only a non-null __typename; a null one throws
            	// ArgumentNullException.
            	entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_ImportedDesktopVariation(importedDesktopVariationData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else 
            {
            	if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData importedWebVariationData)
            	{
            		entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_ImportedWebVariation(importedWebVariationData.__typename ?? throw new global::System.ArgumentNullException());
            	}
            	else 
            	{
            		if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktopVariationData)
            		{
            			// Inventory desktop nodes require __typename, Id and Name, while Md5,
            			// PsName, Version, Format and the two family-name fields may stay null.
            			// User access and style go through the unsuffixed mappers, which in this
            			// method serve only this node kind.
            			entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_InventoryDesktopVariation(__typename: inventoryDesktopVariationData.__typename ?? throw new global::System.ArgumentNullException(), id: inventoryDesktopVariationData.Id ?? throw new global::System.ArgumentNullException(), md5: inventoryDesktopVariationData.Md5, name: inventoryDesktopVariationData.Name ?? throw new global::System.ArgumentNullException(), psName: inventoryDesktopVariationData.PsName, version: inventoryDesktopVariationData.Version, format: inventoryDesktopVariationData.Format, typographyFamilyName: inventoryDesktopVariationData.TypographyFamilyName, typographicSubFamilyName: inventoryDesktopVariationData.TypographicSubFamilyName, userAccess: MapIGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess(inventoryDesktopVariationData.UserAccess), style: MapIGetSimilarFonts_GetSimilarFonts_Nodes_Style(inventoryDesktopVariationData.Style));
            		}
            		else 
            		{
            			if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData inventoryWebVariationData)
            			{
            				// Same required and optional fields as the desktop branch, but user
            				// access and style go through the mappers ending in _1, which build a
            				// separate set of result types for this node kind.
            				entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_InventoryWebVariation(__typename: inventoryWebVariationData.__typename ?? throw new global::System.ArgumentNullException(), id: inventoryWebVariationData.Id ?? throw new global::System.ArgumentNullException(), md5: inventoryWebVariationData.Md5, name: inventoryWebVariationData.Name ?? throw new global::System.ArgumentNullException(), psName: inventoryWebVariationData.PsName, version: inventoryWebVariationData.Version, format: inventoryWebVariationData.Format, typographyFamilyName: inventoryWebVariationData.TypographyFamilyName, typographicSubFamilyName: inventoryWebVariationData.TypographicSubFamilyName, userAccess: MapIGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_1(inventoryWebVariationData.UserAccess), style: MapIGetSimilarFonts_GetSimilarFonts_Nodes_Style_1(inventoryWebVariationData.Style));
            			}
            			else 
            			{
            				// Any other IVariationData implementation, or a null node, ends here.
            				throw new global::System.NotSupportedException();
            			}
            		}
            	}
            }
            
            return entityState;
        }
        
        /// <summary>
        /// A null user access maps to null; otherwise the type name must be exactly FontUserAccess
        /// and Accesses must be non-null, or the call throws.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess? MapIGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess(global::Quanero.Strawberry.GraphClient.State.FontUserAccessData? data)
        {
            if (data == null)
            {
                return default;
            }
            
            global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess? entityState = default;
            if (data.__typename.Equals("FontUserAccess", global::System.StringComparison.Ordinal))
            {
                entityState = 
                	new GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess(
                		accesses: data.Accesses ?? throw new global::System.ArgumentNullException()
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
        /// A null style maps to null. An ImportedStyleData becomes an ImportedStyle result with no
        /// fields copied. An InventoryStyleData needs a non-null Id and Name, and its Family is
        /// then mapped, where a null family is allowed.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style? MapIGetSimilarFonts_GetSimilarFonts_Nodes_Style(global::Quanero.Strawberry.GraphClient.State.IStyleData? data)
        {
            if (data == null)
            {
                return default;
            }
             
            global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style entityState;
            
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData)
            {
            	entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle();
            }
            else 
            {
            	if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData inventoryStyleData)
            	{
            		entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle(id: inventoryStyleData.Id ?? throw new global::System.ArgumentNullException(), name: inventoryStyleData.Name ?? throw new global::System.ArgumentNullException(), family: MapIGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family(inventoryStyleData.Family));
            	}
            	else 
            	{
            		throw new global::System.NotSupportedException();
            	}
            }
            
            return entityState;
        }
        /// <summary>
        /// One level below the style: null stays null, an ImportedFamilyData becomes an
        /// ImportedFamily result with no fields, and an InventoryFamilyData must have a non-null
        /// Name.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family? MapIGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family(global::Quanero.Strawberry.GraphClient.State.IFamilyData? data)
        {
            if (data == null)
            {
                return default;
            }
             
            global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family entityState;
            
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData)
            {
            	entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily();
            }
            else 
            {
            	if (data is global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData inventoryFamilyData)
            	{
            		entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily(name: inventoryFamilyData.Name ?? throw new global::System.ArgumentNullException());
            	}
            	else 
            	{
            		throw new global::System.NotSupportedException();
            	}
            }
            
            return entityState;
        }
        /// <summary>
        /// Same checks as the unsuffixed user access mapper, but it yields the _1 result type, so
        /// web inventory nodes get their own object types.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_1? MapIGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_1(global::Quanero.Strawberry.GraphClient.State.FontUserAccessData? data)
        {
            if (data == null)
            {
                return default;
            }
            
            global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_1? entityState = default;
            if (data.__typename.Equals("FontUserAccess", global::System.StringComparison.Ordinal))
            {
                entityState = 
                	new GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess_1(
                		accesses: data.Accesses ?? throw new global::System.ArgumentNullException()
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
        /// Mirrors the unsuffixed style mapper, building the _1 style types and delegating to the
        /// _1 family mapper, so every object under a web inventory node comes from the _1 set.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1? MapIGetSimilarFonts_GetSimilarFonts_Nodes_Style_1(global::Quanero.Strawberry.GraphClient.State.IStyleData? data)
        {
            if (data == null)
            {
                return default;
            }
             
            global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1 entityState;
            
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData)
            {
            	entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle_1();
            }
            else 
            {
            	if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData inventoryStyleData)
            	{
            		entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle_1(id: inventoryStyleData.Id ?? throw new global::System.ArgumentNullException(), name: inventoryStyleData.Name ?? throw new global::System.ArgumentNullException(), family: MapIGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1(inventoryStyleData.Family));
            	}
            	else 
            	{
            		throw new global::System.NotSupportedException();
            	}
            }
            
            return entityState;
        }
        /// <summary>
        /// Mirrors the unsuffixed family mapper, but returns the _1 family types.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1? MapIGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1(global::Quanero.Strawberry.GraphClient.State.IFamilyData? data)
        {
            if (data == null)
            {
                return default;
            }
             
            global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1 entityState;
            
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData)
            {
            	entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily_1();
            }
            else 
            {
            	if (data is global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData inventoryFamilyData)
            	{
            		entityState = new GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily_1(name: inventoryFamilyData.Name ?? throw new global::System.ArgumentNullException());
            	}
            	else 
            	{
            		throw new global::System.NotSupportedException();
            	}
            }
            
            return entityState;
        }
        /// <summary>
        /// Maps offset-style paging data: the type name must be exactly PageInfo, and PageNum,
        /// PageSize and HasNextPage must all be non-null. For example, PageNum 2, PageSize 20 and
        /// HasNextPage true are copied as is, while a null HasNextPage throws
        /// ArgumentNullException. The caller still checks the nullable return.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_PageInfo? MapNonNullableIGetSimilarFonts_GetSimilarFonts_PageInfo(global::Quanero.Strawberry.GraphClient.State.PageInfoData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetSimilarFonts_GetSimilarFonts_PageInfo? entityState = default;
            if (data.__typename.Equals("PageInfo", global::System.StringComparison.Ordinal))
            {
                entityState = 
                	new GetSimilarFonts_GetSimilarFonts_PageInfo_PageInfo(
                		pageNum: data.PageNum ?? throw new global::System.ArgumentNullException(),
                		pageSize: data.PageSize ?? throw new global::System.ArgumentNullException(),
                		hasNextPage: data.HasNextPage ?? throw new global::System.ArgumentNullException()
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
        /// Non-generic entry point that forwards both arguments to the typed Create and returns its
        /// result as object, so the same checks and exceptions apply.
        /// </summary>
        object? global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot? snapshot) => Create(dataInfo, snapshot);
    }
}
#pragma warning restore CA1724
#pragma warning restore CA1822
#pragma warning restore IDE0008
#pragma warning restore CS0168
