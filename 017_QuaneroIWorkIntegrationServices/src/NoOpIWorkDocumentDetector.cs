/*
 * Fills the detector role where no detection happens. Every method completes at once with null, a
 * pair of nulls, or an empty list, and runs no process, so callers simply see no open documents.
 */
using Quanero.IWorkIntegration.Services.Interfaces;

namespace Quanero.IWorkIntegration.Services;

public sealed class NoOpIWorkDocumentDetector : IWorkDocumentDetector
{
    public Task<WorkDocumentInfo?> DetectCurrentDocumentAsync(string bundleId, CancellationToken cancellationToken = default)
        => Task.FromResult<WorkDocumentInfo?>(null);

    public Task<(string? DocumentPath, string? DocumentName)> DetectDocumentPathAsync(string bundleId, CancellationToken cancellationToken = default)
        => Task.FromResult<(string?, string?)>((null, null));

    /// <summary>
    /// A new list is created on every call, so callers can modify the result without affecting
    /// later calls.
    /// </summary>
    public Task<List<string>> GetAllOpenDocumentPathsAsync(string bundleId, CancellationToken cancellationToken = default)
        => Task.FromResult(new List<string>());

    public Task<List<string>> ExtractFontsAsync(string documentPath, CancellationToken cancellationToken = default)
        => Task.FromResult(new List<string>());
}
