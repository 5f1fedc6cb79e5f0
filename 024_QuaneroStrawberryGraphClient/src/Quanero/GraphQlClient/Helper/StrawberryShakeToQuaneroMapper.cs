using Quanero.Database.Contracts.Models.Hls;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.GraphQlClientActor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.GraphQlClientActor;
using Quanero.Sharable.Common.Enums.Database;
using Quanero.Strawberry.GraphClient;

namespace Quanero.GraphQlClient.Helper;

/// <summary>
/// Maps the older client's generated results to the asset records the sync stores: one record per
/// variation that carries an id, new to the local side (job IDLE, no local state yet), with the
/// family and first matching style of the variation as its metadata. The cursor of a record is the
/// sync cursor the server gave it.
/// </summary>
public class StrawberryShakeToQuaneroMapper : IStrawberryShakeToQuaneroMapper
{
    public SyncedVariationsResponse? MapToGetSyncedVariationsResponse(
        IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor? variationResult)
    {
        if (variationResult is null)
        {
            return null;
        }

        var assets = variationResult.Nodes.Select(MapAsset).ToList();
        return new SyncedVariationsResponse(assets, variationResult.TotalCount, variationResult.PageInfo.HasNextPage, variationResult.PageInfo.After);
    }

    public SyncedVariationsResponse? MapToGetThinClientSyncedVariationsResponse(
        IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor? variationResult)
    {
        if (variationResult is null)
        {
            return null;
        }

        var assets = variationResult.Nodes.Select(node => NewAsset(
            node switch
            {
                IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation v => v.Id,
                IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation v => v.Id,
                _ => null
            },
            node.Md5, familyId: null, node.SyncStatus?.SyncedState, serverModifiedAt: null, fileName: null, node.SyncStatus?.After,
            new FontMetaData(null, null, null, null, null, [], false, false, [], new Classification(), new VisualProperties()),
            new FamilyMetaData(null, null, null))).ToList();
        return new SyncedVariationsResponse(assets, variationResult.TotalCount, variationResult.PageInfo.HasNextPage, variationResult.PageInfo.After);
    }

    /// <summary>
    /// The answer names variations by md5; each link goes to the font id the request gave for that md5.
    /// </summary>
    public DownloadUrlResponse MapToGetFontDownloadUrlResponse(IGetDownloadUrl_GetSyncedVariations result, DownloadUrlRequest request)
    {
        var details = (result?.Nodes ?? [])
            .Where(node => node.SignedUrl is not null)
            .SelectMany(node => request.Variations
                .Where(v => string.Equals(v.md5, node.Md5, StringComparison.OrdinalIgnoreCase))
                .Select(v => new FontDownloadUrlDetail(v.fontId, node.SignedUrl.ToString())))
            .ToList();
        return new DownloadUrlResponse(details);
    }

    private static AssetDetails MapAsset(IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes node)
    {
        var (id, isCustom, languages, isPrivate) = node switch
        {
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation v => (v.Id, v.IsCustom ?? false, v.SupportedLanguages?.Nodes, false),
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation v => (v.Id, false, v.SupportedLanguages?.Nodes, true),
            _ => ((string?)null, false, (IReadOnlyList<string?>?)null, false)
        };

        var family = node.Family?.Nodes?.FirstOrDefault(f => f is not null);
        var (familyId, familyName, familyUrl, foundryName, style) = family switch
        {
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_InventoryFamily f =>
                (f.Id, f.Name, f.Url, f.Foundry?.Name, MapStyle(f.Styles?.Nodes?.FirstOrDefault())),
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_ImportedFamily f =>
                (f.Id, f.Name, f.Url, null, MapStyle(f.Styles?.Nodes?.FirstOrDefault())),
            _ => ((string?)null, (string?)null, (string?)null, (string?)null, MapStyle(null))
        };

        var fontMetaData = new FontMetaData(style.Name, style.Url, node.PsName, node.Format, style.SortKey,
            [.. (languages ?? []).OfType<string>()], isPrivate, isCustom, [.. style.Categories ?? []],
            style.Classification, style.VisualProperties);
        var synced = node.SyncStatus?.SyncedState;
        var serverModifiedAt = string.Equals(synced, "UNSYNCED", StringComparison.OrdinalIgnoreCase)
            ? node.SyncStatus?.UnSyncedOn
            : node.SyncStatus?.SyncedOn;
        return NewAsset(id, node.Md5, familyId, synced, serverModifiedAt?.UtcDateTime, node.FileName, node.SyncStatus?.After,
            fontMetaData, new FamilyMetaData(familyName, foundryName, familyUrl));
    }

    private static AssetDetails NewAsset(string? id, string? md5, string? familyId, string? syncedState, DateTime? serverModifiedAt,
        string? fileName, string? after, FontMetaData fontMetaData, FamilyMetaData familyMetaData)
    {
        // The server says SYNCED/UNSYNCED; the sync reads a synced asset under the remote state SYNC.
        var remoteState = syncedState?.ToUpperInvariant() switch
        {
            "SYNCED" or "SYNC" => ASSET_REMOTE_STATE.SYNC,
            "UNSYNCED" => ASSET_REMOTE_STATE.UNSYNCED,
            _ => ASSET_REMOTE_STATE.UNKNOWN
        };
        return new AssetDetails(id, md5, familyId, string.Empty, remoteState.ToString(), string.Empty, null, null,
            serverModifiedAt, DateTime.UtcNow, fontMetaData, familyMetaData, 0, ASSET_JOB_STATE.IDLE.ToString(), fileName, null,
            int.TryParse(after, out var cursor) ? cursor : 0);
    }

    private static (string? Name, string? Url, string? SortKey, IReadOnlyList<string>? Categories, Classification Classification, VisualProperties VisualProperties) MapStyle(object? style) =>
        style switch
        {
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle s =>
                (s.Name, s.Url, s.SortKey, s.Categories,
                    new Classification(s.Classification?.Weight, s.Classification?.Stretch, s.Classification?.Style),
                    new VisualProperties(s.VisualProperties?.Width, s.VisualProperties?.XHeight, s.VisualProperties?.Weight, s.VisualProperties?.Slant, s.VisualProperties?.Contrast)),
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle s =>
                (s.Name, s.Url, null, s.Categories,
                    new Classification(s.Classification?.Weight, s.Classification?.Stretch, s.Classification?.Style),
                    new VisualProperties(s.VisualProperties?.Width, s.VisualProperties?.XHeight, s.VisualProperties?.Weight, s.VisualProperties?.Slant, s.VisualProperties?.Contrast)),
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle_1 s =>
                (s.Name, s.Url, s.SortKey, s.Categories,
                    new Classification(s.Classification?.Weight, s.Classification?.Stretch, s.Classification?.Style),
                    new VisualProperties(s.VisualProperties?.Width, s.VisualProperties?.XHeight, s.VisualProperties?.Weight, s.VisualProperties?.Slant, s.VisualProperties?.Contrast)),
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle_1 s =>
                (s.Name, s.Url, null, s.Categories,
                    new Classification(s.Classification?.Weight, s.Classification?.Stretch, s.Classification?.Style),
                    new VisualProperties(s.VisualProperties?.Width, s.VisualProperties?.XHeight, s.VisualProperties?.Weight, s.VisualProperties?.Slant, s.VisualProperties?.Contrast)),
            _ => (null, null, null, null, new Classification(), new VisualProperties())
        };
}
