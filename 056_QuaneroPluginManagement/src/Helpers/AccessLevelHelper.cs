/*
 * Reduces access strings and asset references to a single access level, ranked full access, then
 * can-request, then restricted. PickHighestAccess ranks a list of strings. MergeHighestAccess
 * ranks values whose null or empty entries have been removed. The third-party resolver sorts asset
 * references into a project side and a list-or-folder side. It records whether each side has an
 * open gate, resolves each side separately, and merges the two results.
 */
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.PluginManagement.Helpers;

public static class AccessLevelHelper
{
    /// <summary>
    /// A null or empty list, or one with only unknown strings, gives restricted; the first
    /// full-access match returns at once.
    /// </summary>
    public static string PickHighestAccess(IEnumerable<string>? accesses)
    {
        if (accesses == null)
            return AccessIdMapper.Restricted;

        var hasCanRequest = false;

        foreach (var access in accesses)
        {
            if (string.Equals(access, AccessIdMapper.FullAccess, StringComparison.Ordinal))
                return AccessIdMapper.FullAccess;

            if (string.Equals(access, AccessIdMapper.CanRequest, StringComparison.Ordinal))
                hasCanRequest = true;
        }

        return hasCanRequest ? AccessIdMapper.CanRequest : AccessIdMapper.Restricted;
    }

    /// <summary>
    /// The filter drops null sides from the resolver, so (null, "CAN_REQUEST") gives CAN_REQUEST
    /// and (null, null) gives restricted.
    /// </summary>
    public static string MergeHighestAccess(params string[] accesses)
    {
        List<string> values = accesses.Where(access => !string.IsNullOrEmpty(access))
                                      .Select(access => access)
                                      .ToList();

        return values.Count == 0 ? AccessIdMapper.Restricted : PickHighestAccess(values);
    }

    public static string ResolveThirdPartyAssetAccessForPerm7374(
        IReadOnlyList<VariationAssetRef> assetRefs,
        IEnumerable<string>? metadataAccesses
    )
    {
        var hasProjectRefs = false;
        var hasListOrFolderRefs = false;
        var projectGateOpen = false;
        var listOrFolderGateOpen = false;

        // References with null or empty AccessIds are skipped, so they never count as a project or
        // list reference.
        foreach (VariationAssetRef assetRef in assetRefs.Where(r => r.AccessIds is { Count: > 0 }))
        {
            UpdateGateStateFromAssetRef(
                assetRef,
                ref hasProjectRefs,
                ref hasListOrFolderRefs,
                ref projectGateOpen,
                ref listOrFolderGateOpen
            );
        }

        // With one FontProject ref holding ID 35 and one Folder ref holding ID 1, the project side
        // is full and the folder side restricted, and the merge returns full.
        var projectSideAccess = ResolveProjectSide(hasProjectRefs, projectGateOpen);
        var listOrFolderSideAccess = ResolveListOrFolderSide(hasListOrFolderRefs, listOrFolderGateOpen, metadataAccesses);

        return MergeHighestAccess(projectSideAccess, listOrFolderSideAccess);
    }

    /// <summary>
    /// The flags only ever go from false to true, so one open-gate reference opens its side for the
    /// whole set. Types match case-insensitively, and other types change nothing.
    /// </summary>
    private static void UpdateGateStateFromAssetRef(
        VariationAssetRef assetRef,
        ref bool hasProjectRefs,
        ref bool hasListOrFolderRefs,
        ref bool projectGateOpen,
        ref bool listOrFolderGateOpen
    )
    {
        if (IsFontProject(assetRef.AssetType))
        {
            hasProjectRefs = true;

            if (AccessIdMapper.HasAnyFontProjectGateOpenId(assetRef.AccessIds))
                projectGateOpen = true;

            return;
        }

        if (IsFontListOrFontSet(assetRef.AssetType))
        {
            hasListOrFolderRefs = true;

            if (AccessIdMapper.HasAnyFontSetGateOpenId(assetRef.AccessIds))
                listOrFolderGateOpen = true;

            return;
        }

        if (!IsFolder(assetRef.AssetType))
            return;

        hasListOrFolderRefs = true;

        if (AccessIdMapper.HasAnyFolderGateOpenId(assetRef.AccessIds))
            listOrFolderGateOpen = true;
    }

    /// <summary>
    /// Null means the side is absent, which MergeHighestAccess then ignores.
    /// </summary>
    private static string? ResolveProjectSide(bool hasProjectRefs, bool projectGateOpen)
    {
        if (!hasProjectRefs)
            return null;

        return projectGateOpen
            ? AccessIdMapper.FullAccess
            : AccessIdMapper.Restricted;
    }

    private static string? ResolveListOrFolderSide(
        bool hasListOrFolderRefs,
        bool listOrFolderGateOpen,
        IEnumerable<string>? metadataAccesses
    )
    {
        if (!hasListOrFolderRefs)
            return null;

        // An open gate defers to the metadata accesses, so null metadata still ends up restricted.
        return listOrFolderGateOpen
            ? PickHighestAccess(metadataAccesses)
            : AccessIdMapper.Restricted;
    }

    private static bool IsFontProject(string assetType)
    {
        return string.Equals(assetType, "FontProject", StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsFontListOrFontSet(string assetType)
    {
        return string.Equals(assetType, "FontList", StringComparison.OrdinalIgnoreCase) ||
               string.Equals(assetType, "FontSet", StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsFolder(string assetType)
    {
        return string.Equals(assetType, "Folder", StringComparison.OrdinalIgnoreCase);
    }
}
