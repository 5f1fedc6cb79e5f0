/*
 * Turns the stored data of a download-url query into its typed result: Create accepts only a
 * GetDownloadUrlResultInfo, maps its VariationConnectionData into a connection object, and maps
 * each node into one of four variation result types chosen by the node's runtime type. A null
 * connection or null node list maps to null, while an unexpected typename or node type raises
 * NotSupportedException. GetDownloadUrlResultInfo carries the connection data and reports no
 * entity ids.
 */
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
public class GetDownloadUrlResultFactory
    : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.GetDownloadUrlResult>
    , global::StrawberryShake.IOperationResultDataFactory
{
    public GetDownloadUrlResultFactory()
    {
    }

    /// <summary>
    /// The non-generic interface reports the IGetDownloadUrlResult interface type, not the concrete
    /// GetDownloadUrlResult class that Create returns.
    /// </summary>
    global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } = typeof(global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult);

    public global::Quanero.Strawberry.GraphClient.GetDownloadUrlResult Create(
        global::StrawberryShake.IOperationResultDataInfo dataInfo,
        global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
    {
        // Any other info type, and also null, fails this pattern and falls through to the
        // ArgumentException below.
        if (dataInfo is global::Quanero.Strawberry.GraphClient.State.GetDownloadUrlResultInfo resultInfo)
        {
            // The null-forgiving operator only quiets the compiler; a null GetSyncedVariations
            // still reaches the mapper, which returns null for it.
            return new global::Quanero.Strawberry.GraphClient.GetDownloadUrlResult(
                MapIGetDownloadUrl_GetSyncedVariations(
                    resultInfo.GetSyncedVariations!));
        }

        throw new global::System.ArgumentException("GetDownloadUrlResultInfo expected.");
    }

    private global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations? MapIGetDownloadUrl_GetSyncedVariations(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData? data)
    {
        if (data is null)
        {
            return null;
        }

        global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations created;
        // Ordinal, case-sensitive compare: only the exact typename VariationConnection builds a
        // connection, so a value such as variationConnection throws below.
        if (data?.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal) ?? false)
        {
            created = new global::Quanero.Strawberry.GraphClient.State.GetDownloadUrl_GetSyncedVariations_VariationConnection(MapIGetDownloadUrl_GetSyncedVariations_NodesNonNullableArray(data.Nodes));
        }
        else
        {
            throw new global::System.NotSupportedException();
        }

        return created;
    }

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations_Nodes>? MapIGetDownloadUrl_GetSyncedVariations_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData>? list)
    {
        if (list is null)
        {
            return null;
        }
        // Items are added in input order, so node i of the result comes from item i of the input;
        // an empty input gives an empty list, not null.
        var list_new = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations_Nodes>();
        foreach (var item in list)
        {
            // A null item is not skipped; it matches none of the type checks in the node mapper
            // and ends in NotSupportedException.
            list_new.Add(MapNonNullableIGetDownloadUrl_GetSyncedVariations_Nodes(item));
        }

        return list_new;
    }

    private global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations_Nodes MapNonNullableIGetDownloadUrl_GetSyncedVariations_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
    {
        global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations_Nodes created;
        // Each branch copies typename, Md5 and SignedUrl into the matching result class; a null
        // typename throws ArgumentNullException even when the type itself matched.
        if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData g1)
        {
            created = new global::Quanero.Strawberry.GraphClient.State.GetDownloadUrl_GetSyncedVariations_Nodes_InventoryDesktopVariation(g1.__typename ?? throw new global::System.ArgumentNullException(), g1.Md5, g1.SignedUrl);
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData g2)
        {
            created = new global::Quanero.Strawberry.GraphClient.State.GetDownloadUrl_GetSyncedVariations_Nodes_InventoryWebVariation(g2.__typename ?? throw new global::System.ArgumentNullException(), g2.Md5, g2.SignedUrl);
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData g3)
        {
            created = new global::Quanero.Strawberry.GraphClient.State.GetDownloadUrl_GetSyncedVariations_Nodes_ImportedDesktopVariation(g3.__typename ?? throw new global::System.ArgumentNullException(), g3.Md5, g3.SignedUrl);
        }
        else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData g4)
        {
            created = new global::Quanero.Strawberry.GraphClient.State.GetDownloadUrl_GetSyncedVariations_Nodes_ImportedWebVariation(g4.__typename ?? throw new global::System.ArgumentNullException(), g4.Md5, g4.SignedUrl);
        }
        else
        {
            throw new global::System.NotSupportedException();
        }

        return created;
    }
    /// <summary>
    /// Explicit non-generic entry that forwards to the typed Create, so both interface paths run
    /// the same checks and mapping.
    /// </summary>
    object global::StrawberryShake.IOperationResultDataFactory.Create(
        global::StrawberryShake.IOperationResultDataInfo dataInfo,
        global::StrawberryShake.IEntityStoreSnapshot? snapshot)
    {
        return Create(dataInfo, snapshot);
    }
}

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
public class GetDownloadUrlResultInfo
    : global::StrawberryShake.IOperationResultDataInfo
{
    public GetDownloadUrlResultInfo(Quanero.Strawberry.GraphClient.State.VariationConnectionData? getSyncedVariations)
    {
        GetSyncedVariations = getSyncedVariations;
    }

    public Quanero.Strawberry.GraphClient.State.VariationConnectionData? GetSyncedVariations { get; }

    /// <summary>
    /// An empty array, so this result reports no entity ids.
    /// </summary>
    public IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds { get; } = global::System.Array.Empty<global::StrawberryShake.EntityId>();

    public ulong Version { get; } = 0;

    /// <summary>
    /// The version argument is not stored: the returned info keeps Version 0 and holds the same
    /// connection data reference as this one.
    /// </summary>
    public global::StrawberryShake.IOperationResultDataInfo WithVersion(
        ulong version)
    {
        return new GetDownloadUrlResultInfo(
            GetSyncedVariations);
    }
}
