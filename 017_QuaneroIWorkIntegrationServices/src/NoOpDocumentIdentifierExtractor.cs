using Quanero.IWorkIntegration.Services.Interfaces;

namespace Quanero.IWorkIntegration.Services;

/// <summary>
/// No-op identifier extractor for platforms where iWork document identifiers are not read.
/// </summary>
public sealed class NoOpDocumentIdentifierExtractor : IDocumentIdentifierExtractor
{
    /// <summary>
    /// Always null without touching the path, so callers handle it like a document with no
    /// identifier.
    /// </summary>
    public Task<string?> ExtractIdentifierAsync(string documentPath, CancellationToken cancellationToken = default)
        => Task.FromResult<string?>(null);
}
