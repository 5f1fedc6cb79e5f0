/*
 * Contract for project-scoped font resolution: the two Build methods index a project's style list
 * by PostScript name and by md5, and Resolve checks one document font against the PostScript
 * index.
 */
using Quanero.PluginManagement.Contracts.Models;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.PluginManagement.Contracts.Interfaces;

/// <summary>Builds PostScript→variation and md5→metadata maps from project styles and performs per-font resolution.</summary>
public interface IProjectFontResolver
{
    Dictionary<string, List<ProjectFontVariation>> BuildVariationsByPsName(FontProjectAllStylesResponse projectFontList);
    Dictionary<string, FontMetaData> BuildMetadataByMd5(FontProjectAllStylesResponse projectFontList);
    /// <summary>
    /// Takes the map that BuildVariationsByPsName returns, so build that map first.
    /// </summary>
    ProjectFontResolutionResult Resolve(
        InternalFontData font,
        Dictionary<string, List<ProjectFontVariation>> variationsByPsName);
}
