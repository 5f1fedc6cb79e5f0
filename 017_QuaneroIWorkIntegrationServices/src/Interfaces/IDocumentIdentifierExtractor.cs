namespace Quanero.IWorkIntegration.Services.Interfaces;

/// <summary>
/// Extracts the persistent DocumentIdentifier from an iWork document.
/// </summary>
public interface IDocumentIdentifierExtractor
{
    /// <summary>
    /// Extracts the DocumentIdentifier from an iWork document.
    /// Returns null if extraction is not supported on this platform or if the file doesn't exist.
    /// </summary>
    Task<string?> ExtractIdentifierAsync(string documentPath, CancellationToken cancellationToken = default);
}
