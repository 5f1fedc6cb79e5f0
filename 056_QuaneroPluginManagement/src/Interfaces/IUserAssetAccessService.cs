/*
 * Declares graph-level lookups for the user's asset nodes and for the user's font-project asset
 * nodes, plus a step that maps fonts keyed by postscript name to variation asset references.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Interfaces;

/// <summary>
/// Graph-level user/project asset lookups.
/// </summary>
public interface IUserAssetAccessService
{
    Task<List<UserAssetNode>> GetUserAssetIdsAsync(CancellationToken token = default);
    Task<List<UserAssetNode>> GetUserFontProjectAssetIdsAsync(CancellationToken token = default);
    /// <summary>
    /// Results are grouped by VariationAssetLookupKey; additionalFamilyIds is optional and defaults
    /// to null.
    /// </summary>
    Task<Dictionary<VariationAssetLookupKey, List<VariationAssetRef>>> EnrichWithVariationAssetsAsync(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        List<UserAssetNode> userAssets,
        int[] profilePermissionIds,
        bool hasLinkedProject,
        IEnumerable<string> additionalFamilyIds = null,
        CancellationToken token = default);
}
