using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.IWorkIntegration.Services.Interfaces;

/// <summary>
/// Detects the currently open iWork document.
/// </summary>
public interface IWorkDocumentDetector
{
    /// <summary>
    /// Returns metadata about the iWork document currently open in the named bundle.
    /// </summary>
    Task<WorkDocumentInfo> DetectCurrentDocumentAsync(string bundleId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the path of the document open in the named bundle, paired with an app id.
    /// </summary>
    Task<(string Path, string AppId)> DetectDocumentPathAsync(string bundleId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Enumerates the documents currently open in the named bundle.
    /// </summary>
    Task<List<string>> GetAllOpenDocumentPathsAsync(string bundleId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the fonts of the iWork document at the given path, one string per font.
    /// </summary>
    Task<List<string>> ExtractFontsAsync(string documentPath, CancellationToken cancellationToken = default);
}
