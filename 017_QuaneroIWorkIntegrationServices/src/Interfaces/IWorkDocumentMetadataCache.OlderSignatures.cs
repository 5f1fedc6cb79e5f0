using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.IWorkIntegration.Services.Interfaces;

/// <summary>
/// Caches document metadata for iWork documents.
/// </summary>
public interface IWorkDocumentMetadataCache
{
    /// <summary>
    /// Stores font metadata and optional project identity for the given iWork document path.
    /// </summary>
    void Store(
        string documentPath,
        IReadOnlyList<DocumentFontInfo>? fontsInfo,
        string? documentProjectId = null);

    /// <summary>
    /// Returns cached font metadata for the given document.
    /// </summary>
    IReadOnlyList<DocumentFontInfo>? GetFontsInfo(string documentPath);

    /// <summary>
    /// Returns the cached project id for the given document.
    /// </summary>
    string? GetDocumentProjectId(string documentPath);

    /// <summary>
    /// Clears the cached entry for the given document path.
    /// </summary>
    void Clear(string documentPath);

    /// <summary>
    /// Clears all cached entries.
    /// </summary>
    void ClearAll();
}
