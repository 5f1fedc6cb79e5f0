/*
 * Contract for checking document fonts against a project: fetch the project's style list first,
 * then pass it with the document fonts to ComputeIncorrectProjectFonts.
 */
using Quanero.PluginManagement.Contracts.Models;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.PluginManagement.Contracts.Interfaces;

public interface IProjectFontValidator
{
    /// <summary>
    /// The result may be null; check it before computing.
    /// </summary>
    Task<FontProjectAllStylesResponse?> FetchProjectFontListAsync(string projectId,
        CancellationToken cancellationToken = default);

    IncorrectProjectFontResult ComputeIncorrectProjectFonts(
        FontProjectAllStylesResponse projectFontList,
        List<FontItem> allDocumentFonts,
        IReadOnlySet<string> excludedPostScriptNames,
        IReadOnlyDictionary<string, string> md5ToVariationRecordId,
        IReadOnlyDictionary<string, string> md5ToCatalogVersion);
}
