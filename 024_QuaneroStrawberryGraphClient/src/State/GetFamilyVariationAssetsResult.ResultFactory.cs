/*
 * Builds the read-only result tree of a family-variation-assets query from its stored data. Create
 * accepts only a GetFamilyVariationAssetsResultInfo and walks its GetFamilies data from the top
 * down: the connection and page info, each family, its styles connection, each style, its
 * variations connection, each variation and each asset. Connections and page info are checked by
 * their __typename string, while nodes are chosen by the runtime class of their data. Families
 * split into two parallel chains: the plain one serves imported families and the _1 one serves
 * inventory families. An unrecognized type or a missing required field throws and aborts the whole
 * result.
 */
using System;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// Holds no fields, so one instance can map any number of results, and its calls do not affect
    /// each other.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetFamilyVariationAssetsResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssetsResult>,
        global::StrawberryShake.IOperationResultDataFactory
    {
        public GetFamilyVariationAssetsResultFactory()
        {
        }

        /// <summary>
        /// Reports the result interface type, while the typed Create below returns the concrete
        /// GetFamilyVariationAssetsResult class.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult);

        /// <summary>
        /// Only the root GetFamilies connection is read from the info; every object below it is
        /// built by the Map methods. Each Map method creates new objects, so two calls on the same
        /// info return two separate trees. The snapshot argument is not read here.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssetsResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetFamilyVariationAssetsResultInfo info)
            {
                return
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssetsResult(
                        MapNonNullableIGetFamilyVariationAssets_GetFamilies(info.GetFamilies));
            }

            // Any other info type lands here, and so does a null dataInfo, because a null value
            // fails the pattern test instead of causing a null-reference error.
            throw new global::System.ArgumentException("GetFamilyVariationAssetsResultInfo expected.");
        }

        /// <summary>
        /// Expects non-null data, because __typename is read before anything else is checked. Only
        /// the typename FamilyConnection is accepted, compared ordinally, so the case must match
        /// exactly. TotalCount, PageInfo and __typename are required and each one throws
        /// ArgumentNullException when missing. A null Nodes list is passed on as null and is not
        /// treated as an error.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies MapNonNullableIGetFamilyVariationAssets_GetFamilies(
            global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies entity = null;
            if (data.__typename.Equals("FamilyConnection", global::System.StringComparison.Ordinal))
            {
                // Arguments are evaluated left to right: count, page info, nodes, typename.
                // PageInfo is null-checked before it is handed to its mapper, so that mapper never
                // receives null. A missing TotalCount throws before any child object is built.
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_FamilyConnection(
                        data.TotalCount ?? throw new global::System.ArgumentNullException(),
                        MapNonNullableIGetFamilyVariationAssets_GetFamilies_PageInfo(data.PageInfo ?? throw new global::System.ArgumentNullException()),
                        MapIGetFamilyVariationAssets_GetFamilies_NodesNonNullableArray(data.Nodes),
                        data.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                // A connection with any other typename is rejected here rather than turned into a
                // partial object.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// All four fields are required and are read in order: PageNum, PageSize, HasNextPage,
        /// __typename. For example, PageNum 2, PageSize 50 and HasNextPage true give a page-info
        /// object holding those values. If PageSize is null, ArgumentNullException is thrown before
        /// HasNextPage is read and before any object is built.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_PageInfo MapNonNullableIGetFamilyVariationAssets_GetFamilies_PageInfo(
            global::Quanero.Strawberry.GraphClient.State.PageInfoData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_PageInfo entity = null;
            if (data.__typename.Equals("PageInfo", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_PageInfo_PageInfo(
                        data.PageNum ?? throw new global::System.ArgumentNullException(),
                        data.PageSize ?? throw new global::System.ArgumentNullException(),
                        data.HasNextPage ?? throw new global::System.ArgumentNullException(),
                        data.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// A null list maps to null and an empty list maps to a new empty list. Otherwise each item
        /// is mapped in turn, so the output has the same length and order as the input. If one item
        /// fails to map, the exception discards the whole list and with it the whole result.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes> MapIGetFamilyVariationAssets_GetFamilies_NodesNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IFamilyData> list)
        {
            if (list is null)
            {
                return null;
            }

            var l = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes>();

            foreach (var item in list)
            {
                l.Add(MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes(item));
            }

            return l;
        }

        /// <summary>
        /// Picks the result class by the runtime type of the data, not by __typename. Both family
        /// kinds require __typename, Id and Name, but their Styles go to different mappers.
        /// Imported families use the plain Styles chain and inventory families use the _1 chain,
        /// because the two constructors take different style interface types.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes(
            global::Quanero.Strawberry.GraphClient.State.IFamilyData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedFamilyData importedFamilyData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_ImportedFamily(
                        importedFamilyData.__typename ?? throw new global::System.ArgumentNullException(),
                        importedFamilyData.Id ?? throw new global::System.ArgumentNullException(),
                        importedFamilyData.Name ?? throw new global::System.ArgumentNullException(),
                        MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles(importedFamilyData.Styles));
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryFamilyData inventoryFamilyData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_InventoryFamily(
                        inventoryFamilyData.__typename ?? throw new global::System.ArgumentNullException(),
                        inventoryFamilyData.Id ?? throw new global::System.ArgumentNullException(),
                        inventoryFamilyData.Name ?? throw new global::System.ArgumentNullException(),
                        MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1(inventoryFamilyData.Styles));
            }
            else
            {
                // Data of any other IFamilyData class throws NotSupportedException here, and that
                // fails the whole result.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// A null StyleConnectionData maps to null, so a family whose Styles is missing still maps.
        /// Non-null data must have the typename StyleConnection, a TotalCount and a __typename. Its
        /// Nodes list may be null and is passed on as null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles(
            global::Quanero.Strawberry.GraphClient.State.StyleConnectionData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles entity = null;
            if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection(
                        data.TotalCount ?? throw new global::System.ArgumentNullException(),
                        MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_NodesNonNullableArray(data.Nodes),
                        data.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Applies the same null, empty and ordering rules as the family list to the styles of an
        /// imported family. Each style is mapped by the imported-chain style mapper below.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes> MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_NodesNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData> list)
        {
            if (list is null)
            {
                return null;
            }

            var l = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes>();

            foreach (var item in list)
            {
                l.Add(MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes(item));
            }

            return l;
        }

        /// <summary>
        /// In the imported-family chain only ImportedStyleData is mapped in full, with Id, Name and
        /// __typename required and Variations mapped. InventoryStyleData keeps only its __typename.
        /// For example, a styles list of [ImportedStyleData, InventoryStyleData] gives two objects:
        /// the first holds an id, a name and variations, and the second holds just its typename.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes(
            global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData importedStyleData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle(
                        importedStyleData.Id ?? throw new global::System.ArgumentNullException(),
                        importedStyleData.Name ?? throw new global::System.ArgumentNullException(),
                        MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations(importedStyleData.Variations),
                        importedStyleData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData inventoryStyleData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle(
                        inventoryStyleData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// A null connection maps to null. Otherwise the typename must be VariationConnection, yet
        /// that typename is not passed to the result constructor, which takes only TotalCount and
        /// the mapped node list.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations(
            global::Quanero.Strawberry.GraphClient.State.VariationConnectionData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations entity = null;
            if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection(
                        data.TotalCount ?? throw new global::System.ArgumentNullException(),
                        MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_NodesNonNullableArray(data.Nodes));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// A null list stays null; otherwise each variation is mapped in order into a new list, and
        /// one unsupported variation throws for the whole list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_NodesNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> list)
        {
            if (list is null)
            {
                return null;
            }

            var l = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes>();

            foreach (var item in list)
            {
                l.Add(MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes(item));
            }

            return l;
        }

        /// <summary>
        /// In this chain only ImportedDesktopVariationData gets full detail. __typename and Name
        /// are required, Md5 and PsName are passed on without a null check, and its Assets list is
        /// mapped. ImportedWeb, InventoryDesktop and InventoryWeb variations keep only their
        /// __typename. The class checks run in a fixed order and the first match builds the entity.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes(
            global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData importedDesktopVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation(
                        importedDesktopVariationData.__typename ?? throw new global::System.ArgumentNullException(),
                        importedDesktopVariationData.Md5,
                        importedDesktopVariationData.PsName,
                        importedDesktopVariationData.Name ?? throw new global::System.ArgumentNullException(),
                        MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_AssetsNonNullableArray(importedDesktopVariationData.Assets));
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData importedWebVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation(
                        importedWebVariationData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktopVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
                        inventoryDesktopVariationData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData inventoryWebVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation(
                        inventoryWebVariationData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// A null Assets list stays null, so a desktop variation without assets still maps;
        /// otherwise each asset is mapped in order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets> MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_AssetsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IAssetData> list)
        {
            if (list is null)
            {
                return null;
            }

            var l = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets>();

            foreach (var item in list)
            {
                l.Add(MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets(item));
            }

            return l;
        }

        /// <summary>
        /// All four asset classes carry the same fields. Id, Name, AssetType and __typename are
        /// required, while AccessIds is passed on without a check and may therefore be null. Each
        /// data class maps to its own result class, so the kind of asset, whether folder, font
        /// list, font project or web project, is kept in the result's type.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets(
            global::Quanero.Strawberry.GraphClient.State.IAssetData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.FolderData folderData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder(
                        folderData.Id ?? throw new global::System.ArgumentNullException(),
                        folderData.Name ?? throw new global::System.ArgumentNullException(),
                        folderData.AccessIds,
                        folderData.AssetType ?? throw new global::System.ArgumentNullException(),
                        folderData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.FontListData fontListData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList(
                        fontListData.Id ?? throw new global::System.ArgumentNullException(),
                        fontListData.Name ?? throw new global::System.ArgumentNullException(),
                        fontListData.AccessIds,
                        fontListData.AssetType ?? throw new global::System.ArgumentNullException(),
                        fontListData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.FontProjectData fontProjectData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject(
                        fontProjectData.Id ?? throw new global::System.ArgumentNullException(),
                        fontProjectData.Name ?? throw new global::System.ArgumentNullException(),
                        fontProjectData.AccessIds,
                        fontProjectData.AssetType ?? throw new global::System.ArgumentNullException(),
                        fontProjectData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.WebProjectData webProjectData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject(
                        webProjectData.Id ?? throw new global::System.ArgumentNullException(),
                        webProjectData.Name ?? throw new global::System.ArgumentNullException(),
                        webProjectData.AccessIds,
                        webProjectData.AssetType ?? throw new global::System.ArgumentNullException(),
                        webProjectData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                // An asset of any other IAssetData class throws NotSupportedException, which
                // aborts the enclosing variation, style and family mapping.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Serves inventory families. It follows the same null and typename rules as the
        /// imported-chain styles mapper, but it builds the _1 connection class and maps its nodes
        /// with the _1 style mapper.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1 MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1(
            global::Quanero.Strawberry.GraphClient.State.StyleConnectionData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1 entity = null;
            if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection_1(
                        data.TotalCount ?? throw new global::System.ArgumentNullException(),
                        MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1NonNullableArray(data.Nodes),
                        data.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Applies the same null, empty and ordering rules as the other list mappers to the styles
        /// of an inventory family.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1> MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1NonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData> list)
        {
            if (list is null)
            {
                return null;
            }

            var l = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1>();

            foreach (var item in list)
            {
                l.Add(MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1(item));
            }

            return l;
        }

        /// <summary>
        /// Mirrors the imported chain with the roles reversed. InventoryStyleData is mapped in
        /// full, with Id, Name and __typename required and Variations mapped through the _1 chain,
        /// while ImportedStyleData keeps only its __typename.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1 MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1(
            global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1 entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData importedStyleData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1(
                        importedStyleData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData inventoryStyleData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1(
                        inventoryStyleData.Id ?? throw new global::System.ArgumentNullException(),
                        inventoryStyleData.Name ?? throw new global::System.ArgumentNullException(),
                        MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_1(inventoryStyleData.Variations),
                        inventoryStyleData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// A null connection maps to null. Otherwise the typename VariationConnection is required
        /// but not stored, as in the imported chain, and the nodes go to the _1 variation mappers.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_1 MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_1(
            global::Quanero.Strawberry.GraphClient.State.VariationConnectionData data)
        {
            if (data is null)
            {
                return null;
            }

            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_1 entity = null;
            if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1(
                        data.TotalCount ?? throw new global::System.ArgumentNullException(),
                        MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1NonNullableArray(data.Nodes));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// A null list stays null; otherwise each variation is mapped in order into a new list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1NonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> list)
        {
            if (list is null)
            {
                return null;
            }

            var l = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1>();

            foreach (var item in list)
            {
                l.Add(MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1(item));
            }

            return l;
        }

        /// <summary>
        /// Here only InventoryDesktopVariationData gets full detail, with the same rules as the
        /// imported desktop case: __typename and Name are required, Md5 and PsName are unchecked,
        /// and Assets are mapped through the _1 chain. ImportedDesktop, ImportedWeb and
        /// InventoryWeb variations keep only their __typename.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1 MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1(
            global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1 entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData importedDesktopVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1(
                        importedDesktopVariationData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData importedWebVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1(
                        importedWebVariationData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktopVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1(
                        inventoryDesktopVariationData.__typename ?? throw new global::System.ArgumentNullException(),
                        inventoryDesktopVariationData.Md5,
                        inventoryDesktopVariationData.PsName,
                        inventoryDesktopVariationData.Name ?? throw new global::System.ArgumentNullException(),
                        MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1NonNullableArray(inventoryDesktopVariationData.Assets));
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData inventoryWebVariationData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1(
                        inventoryWebVariationData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// A null Assets list stays null; otherwise each asset is mapped in order through the _1
        /// asset mapper.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1> MapIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1NonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IAssetData> list)
        {
            if (list is null)
            {
                return null;
            }

            var l = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1>();

            foreach (var item in list)
            {
                l.Add(MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1(item));
            }

            return l;
        }

        /// <summary>
        /// Uses the same field rules as the imported-chain asset mapper: Id, Name, AssetType and
        /// __typename are required and AccessIds is unchecked. It builds the _1 result classes,
        /// whose types match the inventory chain.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1 MapNonNullableIGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1(
            global::Quanero.Strawberry.GraphClient.State.IAssetData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1 entity;
            if (data is global::Quanero.Strawberry.GraphClient.State.FolderData folderData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder_1(
                        folderData.Id ?? throw new global::System.ArgumentNullException(),
                        folderData.Name ?? throw new global::System.ArgumentNullException(),
                        folderData.AccessIds,
                        folderData.AssetType ?? throw new global::System.ArgumentNullException(),
                        folderData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.FontListData fontListData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList_1(
                        fontListData.Id ?? throw new global::System.ArgumentNullException(),
                        fontListData.Name ?? throw new global::System.ArgumentNullException(),
                        fontListData.AccessIds,
                        fontListData.AssetType ?? throw new global::System.ArgumentNullException(),
                        fontListData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.FontProjectData fontProjectData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject_1(
                        fontProjectData.Id ?? throw new global::System.ArgumentNullException(),
                        fontProjectData.Name ?? throw new global::System.ArgumentNullException(),
                        fontProjectData.AccessIds,
                        fontProjectData.AssetType ?? throw new global::System.ArgumentNullException(),
                        fontProjectData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.WebProjectData webProjectData)
            {
                entity =
                    new global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject_1(
                        webProjectData.Id ?? throw new global::System.ArgumentNullException(),
                        webProjectData.Name ?? throw new global::System.ArgumentNullException(),
                        webProjectData.AccessIds,
                        webProjectData.AssetType ?? throw new global::System.ArgumentNullException(),
                        webProjectData.__typename ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Serves callers that hold only the non-generic interface. It forwards to the typed
        /// Create, so the same type check and the same exceptions apply.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot) =>
            Create(dataInfo, snapshot);
    }
}
