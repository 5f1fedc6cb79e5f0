namespace Quanero.IWorkIntegration.Services.Interfaces;

/// <summary>
/// DocumentName is the file name including its extension. Fonts is sorted case-insensitively and is
/// empty when none are found.
/// </summary>
public record WorkDocumentInfo(string DocumentPath, string DocumentName, List<string> Fonts);

public interface IWorkDocumentDetector
{
    /// <summary>
    /// Null when there is no saved front document. Font extraction may also run a Spotlight import.
    /// </summary>
    Task<WorkDocumentInfo?> DetectCurrentDocumentAsync(string bundleId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Detects the path and name of the frontmost open document in the given iWork app.
    /// Unlike <see cref="DetectCurrentDocumentAsync"/>, this does not run font extraction.
    /// </summary>
    Task<(string? DocumentPath, string? DocumentName)> DetectDocumentPathAsync(string bundleId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the file system paths of every document currently open in the given iWork app.
    /// </summary>
    Task<List<string>> GetAllOpenDocumentPathsAsync(string bundleId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Never null; returns an empty list when no fonts are found.
    /// </summary>
    Task<List<string>> ExtractFontsAsync(string documentPath, CancellationToken cancellationToken = default);
}
