using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.IWorkIntegration.Services.Interfaces;

/// <summary>
/// Caches document metadata per document path.
/// </summary>
public interface IWorkDocumentMetadataCache
{
    /// <summary>
    /// Stores document metadata (fonts info and document project ID) for a specific document.
    /// </summary>
    void Store(string documentPath, IReadOnlyList<DocumentFontInfo> fontsInfo, string? documentProjectId = null);

    /// <summary>
    /// Retrieves cached document fonts info.
    /// </summary>
    /// <returns>The cached fonts info, or null if not found in cache.</returns>
    IReadOnlyList<DocumentFontInfo>? GetFontsInfo(string documentPath);

    /// <summary>
    /// Gets the document project ID for a document.
    /// </summary>
    string? GetDocumentProjectId(string documentPath);

    /// <summary>
    /// Removes document metadata from the cache.
    /// </summary>
    void Clear(string documentPath);

    /// <summary>
    /// Clears all cached metadata.
    /// </summary>
    void ClearAll();
}
