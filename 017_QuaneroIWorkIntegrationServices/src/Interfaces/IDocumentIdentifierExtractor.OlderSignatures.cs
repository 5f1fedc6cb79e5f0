namespace Quanero.IWorkIntegration.Services.Interfaces;

/// <summary>
/// Extracts the document identifier custom property value from an iWork document.
/// </summary>
public interface IDocumentIdentifierExtractor
{
    /// <summary>
    /// Returns the document identifier value for the given iWork document.
    /// </summary>
    Task<string> ExtractIdentifierAsync(string documentPath, CancellationToken cancellationToken = default);
}
