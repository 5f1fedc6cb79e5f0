/*
 * Turns the stored data of one GetVariationsMetaData result into the typed
 * GetVariationsMetaDataResult tree. Create accepts only a GetVariationsMetaDataResultInfo and maps
 * its family connection. Each map method builds one level of the tree (families, styles,
 * variations, classifications, foundries and page info) and calls the mapper for the next level
 * down. Where the stored data is an interface, a runtime type test picks the concrete class;
 * elsewhere an ordinal __typename check must match. Missing required values raise
 * ArgumentNullException and unknown kinds raise NotSupportedException, so a call yields a complete
 * tree or throws.
 */
namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// Implements StrawberryShake's IOperationResultDataFactory for this one operation result. The
    /// class has no fields, so each call works only from the info object passed in and builds new
    /// result objects; two calls on the same info give two separate trees.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetVariationsMetaDataResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<GetVariationsMetaDataResult>
    {
        /// <summary>
        /// Takes no dependencies, because no mapping step reads shared state.
        /// </summary>
        public GetVariationsMetaDataResultFactory()
        {
        }

        /// <summary>
        /// The untyped interface reports IGetVariationsMetaDataResult, not the concrete class
        /// Create builds, so a check against ResultType matches the interface.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult);

        /// <summary>
        /// Builds the typed result from dataInfo, which must be the GetVariationsMetaDataResultInfo
        /// for this operation; snapshot may be left out, since it defaults to null. The whole
        /// family tree is mapped eagerly before the result object is created.
        /// </summary>
        public GetVariationsMetaDataResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            // The pattern match tests the runtime type and binds typedDataInfo in one step; a null
            // dataInfo does not match.
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetVariationsMetaDataResultInfo typedDataInfo)
            {
                // GetFamilies goes to the non-nullable mapper, which reads its __typename at once,
                // so the info must carry a family connection; the mapped connection is the
                // result's only constructor argument.
                return new global::Quanero.Strawberry.GraphClient.GetVariationsMetaDataResult(MapNonNullableIGetVariationsMetaData_GetFamilies(typedDataInfo.GetFamilies));
            }

            // Any other implementation of IOperationResultDataInfo is rejected here with
            // ArgumentException, before any mapping work is done.
            throw new global::System.ArgumentException("GetVariationsMetaDataResultInfo expected.");
        }
        
        /// <summary>
        /// Maps the top-level family connection into its typed form, holding the mapped family
        /// list, the top-level page info and three counts. The argument must not be null, and
        /// unlike the nullable mappers further down, nothing here returns null: the method either
        /// builds the connection or throws.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies MapNonNullableIGetVariationsMetaData_GetFamilies(global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies entity = null;
            // The __typename must equal FamilyConnection exactly; Ordinal compares code units, so
            // a value such as familyConnection, differing only in case, fails and goes to the
            // NotSupportedException branch.
            if (data.__typename.Equals("FamilyConnection", global::System.StringComparison.Ordinal))
            {
                string @__typename = data.__typename;
                if (@__typename is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // A null Nodes list stays null in the result rather than becoming empty, and an
                // empty list maps to an empty list. Nodes are mapped before page info, so a family
                // that cannot be mapped is reported ahead of a missing PageInfo.
                global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes> @nodes = MapIGetVariationsMetaData_GetFamilies_NodesNonNullableArray(data.Nodes);
                // Page info is required at this level: a missing PageInfo throws
                // ArgumentNullException before TotalCount is looked at.
                global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_PageInfo @pageInfo = MapNonNullableIGetVariationsMetaData_GetFamilies_PageInfo(data.PageInfo ?? throw new global::System.ArgumentNullException());
                
                // TotalCount is required. The HasValue test turns a missing count into
                // ArgumentNullException, so GetValueOrDefault below never falls back to 0; a
                // stored 12 passes through as 12.
                int? @totalCount = data.TotalCount;
                if (!(@totalCount.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // Arguments follow the constructor's order: typename, nodes, page info, total
                // count, then TotalStyleCount and TotalVariationCount, which are passed as stored
                // with no presence check.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_FamilyConnection(
                    @__typename,
                    @nodes,
                    @pageInfo,
                    @totalCount.GetValueOrDefault(),
                    data.TotalStyleCount,
                    data.TotalVariationCount);
            }
            else
            {
                // Reached when __typename is anything but FamilyConnection; no other connection
                // kind is mapped here.
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }

        /// <summary>
        /// Converts the stored family records into mapped family nodes, one output per input in the
        /// same order. Returns null for a null list; the element mapper decides each item's
        /// concrete type.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes> MapIGetVariationsMetaData_GetFamilies_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData> list)
        {
            if (list is null)
            {
                return null;
            }

            // A new List is filled rather than reusing the input, so the returned list is a
            // separate object holding the typed results.
            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes>();
            foreach (var item in list)
            {
                // Each item goes through the non-nullable element mapper, which throws
                // NotSupportedException for a null element as well as for an unknown type, since
                // neither of its type tests matches null.
                items.Add(MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes(item));
            }

            return items;
        }
        
        /// <summary>
        /// Picks the concrete family class by testing the record's runtime type. Both kinds require
        /// __typename, Id and Name; only the inventory kind carries a foundry, and each kind sends
        /// its styles through its own styles mapper.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes(global::Quanero.Strawberry.GraphClient.State.IFamilyData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes entity;
            // Imported families take their styles through the styles mapper without the _1 suffix;
            // Styles may be null and then stays null in the node.
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData typedData)
            {
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_ImportedFamily(
                    typedData.__typename ?? throw new global::System.ArgumentNullException(),
                    typedData.Id ?? throw new global::System.ArgumentNullException(),
                    typedData.Name ?? throw new global::System.ArgumentNullException(),
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles(typedData.Styles));
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData typedData2)
            {
                // Inventory families also map Foundry, which may be null, and use the _1 styles
                // chain, so their style objects are different typed classes from those of imported
                // families.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_InventoryFamily(
                    typedData2.__typename ?? throw new global::System.ArgumentNullException(),
                    typedData2.Id ?? throw new global::System.ArgumentNullException(),
                    typedData2.Name ?? throw new global::System.ArgumentNullException(),
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Foundry(typedData2.Foundry),
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_1(typedData2.Styles));
            }
            else
            {
                // Any other family data type, or a null element, ends here with
                // NotSupportedException.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }
        
        /// <summary>
        /// Maps an imported family's style connection. Unlike the top-level connection, a null
        /// connection is allowed and returns null; a present one needs the StyleConnection
        /// typename, page info and a total count.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles MapIGetVariationsMetaData_GetFamilies_Nodes_Styles(global::Quanero.Strawberry.GraphClient.State.StyleConnectionData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles entity = null;
            // Only the exact ordinal value StyleConnection is accepted; the null guard above runs
            // first, so a null connection never reaches this check.
            if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
            {
                string @__typename = data.__typename;
                if (@__typename is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // Style nodes are mapped before page info; a null node list passes through as
                // null.
                global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes> @nodes = MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_NodesNonNullableArray(data.Nodes);
                // A missing PageInfo raises ArgumentNullException here, before the styles-level
                // page info mapper is called.
                global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo @pageInfo = MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo(data.PageInfo ?? throw new global::System.ArgumentNullException());
                
                // As at the family level, TotalCount must be present; a stored 0 is valid and
                // kept, and only a missing value throws.
                int? @totalCount = data.TotalCount;
                if (!(@totalCount.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // Unlike the family connection, the style connection carries no extra counts: only
                // typename, nodes, page info and total.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection(
                    @__typename,
                    @nodes,
                    @pageInfo,
                    @totalCount.GetValueOrDefault());
            }
            else
            {
                // Any other connection typename is not supported.
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }

        /// <summary>
        /// Maps the style records of an imported family's connection in order, returning null for a
        /// null list and an empty list for an empty one.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes> MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData> list)
        {
            if (list is null)
            {
                return null;
            }

            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes>();
            foreach (var item in list)
            {
                // Every element, null included, goes to the non-nullable style mapper; one failing
                // style aborts the whole list.
                items.Add(MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes(item));
            }

            return items;
        }
        
        /// <summary>
        /// Chooses the style class from the record's runtime type. Imported and inventory styles
        /// both require __typename, Id and Name and pass IsVariable through unchecked; only
        /// imported styles carry access request status.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData typedData)
            {
                // Constructor order matters here: classification comes before Id and Name, and
                // access request status before variations. Imported styles use the classification
                // and variations mappers without the _1 suffix.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle(
                    typedData.__typename ?? throw new global::System.ArgumentNullException(),
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification(typedData.Classification),
                    typedData.Id ?? throw new global::System.ArgumentNullException(),
                    typedData.Name ?? throw new global::System.ArgumentNullException(),
                    typedData.IsVariable,
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus(typedData.AccessRequestStatus),
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations(typedData.Variations));
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData typedData2)
            {
                // Inventory styles use the _1 classification and variations mappers and have no
                // access request status argument, so this constructor takes six values instead of
                // seven.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle(
                    typedData2.__typename ?? throw new global::System.ArgumentNullException(),
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1(typedData2.Classification),
                    typedData2.Id ?? throw new global::System.ArgumentNullException(),
                    typedData2.Name ?? throw new global::System.ArgumentNullException(),
                    typedData2.IsVariable,
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1(typedData2.Variations));
            }
            else
            {
                // A null element or any other style data type ends here.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }
        
        /// <summary>
        /// Maps an optional classification. Null returns null; a present one must have the
        /// ClassificationInfo typename and all of Weight, Stretch and Style, or the call throws.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification(global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification entity = null;
            if (data.__typename.Equals("ClassificationInfo", global::System.StringComparison.Ordinal))
            {
                // Weight is an int? in the stored data; a stored 400 becomes 400, while a missing
                // weight throws instead of turning into 0.
                int? @weight = data.Weight;
                if (!(@weight.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // Stretch and Style are checked inline with ??, after the weight check above, so a
                // record missing both weight and stretch reports the weight.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo(
                    @weight.GetValueOrDefault(),
                    data.Stretch ?? throw new global::System.ArgumentNullException(),
                    data.Style ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }
        
        /// <summary>
        /// Maps an imported style's access request status. Null gives null; otherwise the typename
        /// must be AccessRequestStatus, and the two fields are passed through without presence
        /// checks.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus(global::Quanero.Strawberry.GraphClient.State.AccessRequestStatusData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus entity = null;
            if (data.__typename.Equals("AccessRequestStatus", global::System.StringComparison.Ordinal))
            {
                // Accesses and IsAccessRequested go to the constructor in that order, as stored.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus(
                    data.Accesses,
                    data.IsAccessRequested);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }
        
        /// <summary>
        /// Maps the variation connection of an imported style. A null connection returns null;
        /// otherwise it needs the exact VariationConnection typename, page info and a total count.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations entity = null;
            if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
            {
                string @__typename = data.__typename;
                if (@__typename is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // Variation nodes are mapped first; each one becomes one of four concrete
                // variation classes.
                global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> @nodes = MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_NodesNonNullableArray(data.Nodes);
                global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo @pageInfo = MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo(data.PageInfo ?? throw new global::System.ArgumentNullException());
                
                // A missing TotalCount throws even when Nodes is empty, so an empty connection
                // still needs its count, for example 0.
                int? @totalCount = data.TotalCount;
                if (!(@totalCount.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // The variation connection carries only typename, nodes, page info and total
                // count.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection(
                    @__typename,
                    @nodes,
                    @pageInfo,
                    @totalCount.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }

        /// <summary>
        /// Maps the variations of an imported style one to one, keeping their order; a null list
        /// stays null.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> list)
        {
            if (list is null)
            {
                return null;
            }

            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes>();
            foreach (var item in list)
            {
                items.Add(MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes(item));
            }

            return items;
        }
        
        /// <summary>
        /// Picks among four variation kinds by runtime type: imported or inventory, each desktop or
        /// web. Desktop kinds require __typename, Id and Name and copy the remaining metadata
        /// unchecked; web kinds keep only __typename.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData typedData)
            {
                // PimId, Md5 and the other metadata fields are passed as stored; only __typename,
                // Id and Name throw ArgumentNullException when missing. The argument order must
                // match the constructor exactly.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation(
                    typedData.__typename ?? throw new global::System.ArgumentNullException(),
                    typedData.Id ?? throw new global::System.ArgumentNullException(),
                    typedData.PimId,
                    typedData.Name ?? throw new global::System.ArgumentNullException(),
                    typedData.Md5,
                    typedData.PsName,
                    typedData.FontSenseId,
                    typedData.Format,
                    typedData.Version,
                    typedData.GlyphCount,
                    typedData.Variety,
                    typedData.UpgradeNote,
                    typedData.MaterialNumber,
                    typedData.IsCustom,
                    typedData.GlobalCustomerId,
                    typedData.Channel,
                    typedData.ExpiryDate,
                    typedData.IsUnavailable);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData typedData2)
            {
                // A web variation keeps only its typename; no Id, Name or other metadata is read
                // from the record.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation(
                    typedData2.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData typedData3)
            {
                // Inventory desktop variations carry everything the imported desktop kind does
                // plus TypographicSubFamilyName, TypographyFamilyName, VariationIdentifier and
                // VersionSequence, each at a fixed place in the argument list.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
                    typedData3.__typename ?? throw new global::System.ArgumentNullException(),
                    typedData3.Id ?? throw new global::System.ArgumentNullException(),
                    typedData3.PimId,
                    typedData3.Name ?? throw new global::System.ArgumentNullException(),
                    typedData3.Md5,
                    typedData3.PsName,
                    typedData3.FontSenseId,
                    typedData3.Format,
                    typedData3.Version,
                    typedData3.GlyphCount,
                    typedData3.Variety,
                    typedData3.UpgradeNote,
                    typedData3.MaterialNumber,
                    typedData3.IsCustom,
                    typedData3.GlobalCustomerId,
                    typedData3.TypographicSubFamilyName,
                    typedData3.TypographyFamilyName,
                    typedData3.Channel,
                    typedData3.ExpiryDate,
                    typedData3.VariationIdentifier,
                    typedData3.VersionSequence,
                    typedData3.IsUnavailable);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData typedData4)
            {
                // Like the imported web kind, only __typename is required and kept.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation(
                    typedData4.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                // A null element or any other variation data type ends here.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }
        
        /// <summary>
        /// Builds the page info for a variation connection of an imported style. It expects a
        /// non-null record; its caller turns a missing PageInfo into ArgumentNullException first.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo(global::Quanero.Strawberry.GraphClient.State.PageInfoData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo entity = null;
            if (data.__typename.Equals("PageInfo", global::System.StringComparison.Ordinal))
            {
                string @__typename = data.__typename;
                if (@__typename is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // PageNum, PageSize and HasNextPage are each required and checked in that order,
                // so the first missing one is the one reported. Stored values 2, 50 and true come
                // out as 2, 50 and true.
                int? @pageNum = data.PageNum;
                if (!(@pageNum.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                int? @pageSize = data.PageSize;
                if (!(@pageSize.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                bool? @hasNextPage = data.HasNextPage;
                if (!(@hasNextPage.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // The checks above make the GetValueOrDefault calls return the stored values; the
                // defaults 0 and false are never used.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo(
                    @__typename,
                    @pageNum.GetValueOrDefault(),
                    @pageSize.GetValueOrDefault(),
                    @hasNextPage.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }
        
        /// <summary>
        /// Classification mapper for inventory styles. Its rules match the other classification
        /// mapper (null gives null; Weight, Stretch and Style are required), and only the result
        /// class differs.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1 MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1(global::Quanero.Strawberry.GraphClient.State.ClassificationInfoData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1 entity = null;
            if (data.__typename.Equals("ClassificationInfo", global::System.StringComparison.Ordinal))
            {
                int? @weight = data.Weight;
                if (!(@weight.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo_1(
                    @weight.GetValueOrDefault(),
                    data.Stretch ?? throw new global::System.ArgumentNullException(),
                    data.Style ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }
        
        /// <summary>
        /// Variation connection mapper for inventory styles, with the same rules as the other one;
        /// it returns the _1 connection class and uses the _1 node and page info mappers.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1 MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1 entity = null;
            if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
            {
                string @__typename = data.__typename;
                if (@__typename is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // Variation nodes of inventory styles go through the _1 list mapper, so they
                // become the _1 variation classes.
                global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> @nodes = MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1NonNullableArray(data.Nodes);
                global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1 @pageInfo = MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1(data.PageInfo ?? throw new global::System.ArgumentNullException());
                
                int? @totalCount = data.TotalCount;
                if (!(@totalCount.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1(
                    @__typename,
                    @nodes,
                    @pageInfo,
                    @totalCount.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }

        /// <summary>
        /// List step for inventory style variations: same order, one output per record, and null
        /// stays null.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1NonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> list)
        {
            if (list is null)
            {
                return null;
            }

            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1>();
            foreach (var item in list)
            {
                items.Add(MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1(item));
            }

            return items;
        }
        
        /// <summary>
        /// Variation node mapper for inventory styles. It makes the same four-way choice with the
        /// same required-field checks as the other variation node mapper, building the _1 classes.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1 MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1 entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData typedData)
            {
                // Same field list and checks as the imported desktop branch of the other variation
                // node mapper, building the _1 class.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1(
                    typedData.__typename ?? throw new global::System.ArgumentNullException(),
                    typedData.Id ?? throw new global::System.ArgumentNullException(),
                    typedData.PimId,
                    typedData.Name ?? throw new global::System.ArgumentNullException(),
                    typedData.Md5,
                    typedData.PsName,
                    typedData.FontSenseId,
                    typedData.Format,
                    typedData.Version,
                    typedData.GlyphCount,
                    typedData.Variety,
                    typedData.UpgradeNote,
                    typedData.MaterialNumber,
                    typedData.IsCustom,
                    typedData.GlobalCustomerId,
                    typedData.Channel,
                    typedData.ExpiryDate,
                    typedData.IsUnavailable);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData typedData2)
            {
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1(
                    typedData2.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData typedData3)
            {
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1(
                    typedData3.__typename ?? throw new global::System.ArgumentNullException(),
                    typedData3.Id ?? throw new global::System.ArgumentNullException(),
                    typedData3.PimId,
                    typedData3.Name ?? throw new global::System.ArgumentNullException(),
                    typedData3.Md5,
                    typedData3.PsName,
                    typedData3.FontSenseId,
                    typedData3.Format,
                    typedData3.Version,
                    typedData3.GlyphCount,
                    typedData3.Variety,
                    typedData3.UpgradeNote,
                    typedData3.MaterialNumber,
                    typedData3.IsCustom,
                    typedData3.GlobalCustomerId,
                    typedData3.TypographicSubFamilyName,
                    typedData3.TypographyFamilyName,
                    typedData3.Channel,
                    typedData3.ExpiryDate,
                    typedData3.VariationIdentifier,
                    typedData3.VersionSequence,
                    typedData3.IsUnavailable);
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData typedData4)
            {
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1(
                    typedData4.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }
        
        /// <summary>
        /// Page info for variation connections of inventory styles; it requires a non-null record
        /// with the PageInfo typename and all three paging fields.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1 MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1(global::Quanero.Strawberry.GraphClient.State.PageInfoData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1 entity = null;
            // The typename check is ordinal, so pageInfo with a lower-case p is rejected with
            // NotSupportedException.
            if (data.__typename.Equals("PageInfo", global::System.StringComparison.Ordinal))
            {
                string @__typename = data.__typename;
                if (@__typename is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                
                int? @pageNum = data.PageNum;
                if (!(@pageNum.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                int? @pageSize = data.PageSize;
                if (!(@pageSize.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                bool? @hasNextPage = data.HasNextPage;
                if (!(@hasNextPage.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo_1(
                    @__typename,
                    @pageNum.GetValueOrDefault(),
                    @pageSize.GetValueOrDefault(),
                    @hasNextPage.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }
        
        /// <summary>
        /// Page info for an imported family's style connection. The rules match the variation-level
        /// page info: a record with PageSize missing throws ArgumentNullException after PageNum has
        /// passed its check.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo(global::Quanero.Strawberry.GraphClient.State.PageInfoData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo entity = null;
            if (data.__typename.Equals("PageInfo", global::System.StringComparison.Ordinal))
            {
                string @__typename = data.__typename;
                if (@__typename is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                
                int? @pageNum = data.PageNum;
                if (!(@pageNum.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                int? @pageSize = data.PageSize;
                if (!(@pageSize.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                bool? @hasNextPage = data.HasNextPage;
                if (!(@hasNextPage.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // The result is the styles-level page info class; every page info class here gets
                // the same four values in the same order.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo(
                    @__typename,
                    @pageNum.GetValueOrDefault(),
                    @pageSize.GetValueOrDefault(),
                    @hasNextPage.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }
        
        /// <summary>
        /// Maps an inventory family's foundry. Null returns null; otherwise the typename must be
        /// Foundry, and the result holds only the name.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Foundry MapIGetVariationsMetaData_GetFamilies_Nodes_Foundry(global::Quanero.Strawberry.GraphClient.State.FoundryData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Foundry entity = null;
            if (data.__typename.Equals("Foundry", global::System.StringComparison.Ordinal))
            {
                // Only Name is read from the foundry record; a missing name throws
                // ArgumentNullException.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Foundry_Foundry(
                    data.Name ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }
        
        /// <summary>
        /// Style connection mapper for inventory families. Same rules as the imported-family one:
        /// null gives null, the typename must be StyleConnection, and page info and total count are
        /// required.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_1 MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_1(global::Quanero.Strawberry.GraphClient.State.StyleConnectionData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_1 entity = null;
            if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
            {
                string @__typename = data.__typename;
                if (@__typename is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // Nodes go through the _1 list mapper and page info through the _1 page info
                // mapper, so the inventory family's styles get their own classes.
                global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1> @nodes = MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1NonNullableArray(data.Nodes);
                global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1 @pageInfo = MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1(data.PageInfo ?? throw new global::System.ArgumentNullException());
                
                int? @totalCount = data.TotalCount;
                if (!(@totalCount.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection_1(
                    @__typename,
                    @nodes,
                    @pageInfo,
                    @totalCount.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }

        /// <summary>
        /// List step for inventory family styles, one mapped style per record in the same order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1> MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1NonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData> list)
        {
            if (list is null)
            {
                return null;
            }

            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1>();
            foreach (var item in list)
            {
                items.Add(MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1(item));
            }

            return items;
        }
        
        /// <summary>
        /// Style node mapper for styles inside an inventory family. It splits imported from
        /// inventory styles the same way as the other style mapper, and one failing record aborts
        /// the list that called it.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1 MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1 entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData typedData)
            {
                // Imported styles inside an inventory family are built as ImportedStyle_1 but
                // share the classification, access request status and variations mappers without
                // the _1 suffix with imported styles of imported families.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1(
                    typedData.__typename ?? throw new global::System.ArgumentNullException(),
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification(typedData.Classification),
                    typedData.Id ?? throw new global::System.ArgumentNullException(),
                    typedData.Name ?? throw new global::System.ArgumentNullException(),
                    typedData.IsVariable,
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus(typedData.AccessRequestStatus),
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations(typedData.Variations));
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData typedData2)
            {
                // Inventory styles inside an inventory family take the _1 classification and
                // variations mappers and, as elsewhere, have no access request status.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1(
                    typedData2.__typename ?? throw new global::System.ArgumentNullException(),
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1(typedData2.Classification),
                    typedData2.Id ?? throw new global::System.ArgumentNullException(),
                    typedData2.Name ?? throw new global::System.ArgumentNullException(),
                    typedData2.IsVariable,
                    MapIGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1(typedData2.Variations));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }
        
        /// <summary>
        /// Page info for an inventory family's style connection, with the same required fields and
        /// checking order.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1 MapNonNullableIGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1(global::Quanero.Strawberry.GraphClient.State.PageInfoData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1 entity = null;
            if (data.__typename.Equals("PageInfo", global::System.StringComparison.Ordinal))
            {
                string @__typename = data.__typename;
                if (@__typename is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                
                int? @pageNum = data.PageNum;
                if (!(@pageNum.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                int? @pageSize = data.PageSize;
                if (!(@pageSize.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                bool? @hasNextPage = data.HasNextPage;
                if (!(@hasNextPage.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo_1(
                    @__typename,
                    @pageNum.GetValueOrDefault(),
                    @pageSize.GetValueOrDefault(),
                    @hasNextPage.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }
        
        /// <summary>
        /// Page info for the top-level family connection. Create reaches it only through the family
        /// connection mapper, which passes PageInfo after its own null check.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_PageInfo MapNonNullableIGetVariationsMetaData_GetFamilies_PageInfo(global::Quanero.Strawberry.GraphClient.State.PageInfoData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_PageInfo entity = null;
            if (data.__typename.Equals("PageInfo", global::System.StringComparison.Ordinal))
            {
                string @__typename = data.__typename;
                if (@__typename is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                
                int? @pageNum = data.PageNum;
                if (!(@pageNum.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                int? @pageSize = data.PageSize;
                if (!(@pageSize.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                bool? @hasNextPage = data.HasNextPage;
                if (!(@hasNextPage.HasValue))
                {
                    throw new global::System.ArgumentNullException();
                }
                
                // Top-level page info has its own class, separate from the styles-level and
                // variations-level ones, though the values and their order are the same.
                entity = new global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_PageInfo_PageInfo(
                    @__typename,
                    @pageNum.GetValueOrDefault(),
                    @pageSize.GetValueOrDefault(),
                    @hasNextPage.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            
            return entity;
        }
        
        /// <summary>
        /// Untyped entry point of the StrawberryShake interface; it forwards to the typed Create,
        /// so both paths share the same checks and exceptions.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            return Create(dataInfo, snapshot);
        }
    }
}
