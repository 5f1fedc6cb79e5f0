/*
 * Reads the identifier text stored at Metadata/DocumentIdentifier inside an iWork document and
 * returns it trimmed, or null. A path that is a directory is read straight from disk. Any other
 * path is treated as a zip archive, and the entry is streamed out by unzip through the process
 * helper. Every failure (missing entry, nonzero exit, blank content or any exception) is logged
 * and becomes null, so callers need only a null check.
 */
using Microsoft.Extensions.Logging;
using Quanero.IWorkIntegration.Services.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.IWorkIntegration.Services;

/// <summary>
/// Mac implementation that reads the DocumentIdentifier from inside an iWork document.
/// Works with both the modern zip format and the legacy flat-file format.
/// </summary>
public class MacDocumentIdentifierExtractor : IDocumentIdentifierExtractor
{
    private readonly IProcessHelper _processHelper;
    private readonly ILogger<MacDocumentIdentifierExtractor> _logger;

    /// <summary>
    /// Zip entry names use forward slashes, so this literal goes to unzip as is; the directory
    /// branch builds the same location with Path.Combine.
    /// </summary>
    private const string MetadataEntryPath = "Metadata/DocumentIdentifier";

    public MacDocumentIdentifierExtractor(IProcessHelper processHelper, ILogger<MacDocumentIdentifierExtractor> logger)
    {
        _processHelper = processHelper;
        _logger = logger;
    }

    public async Task<string?> ExtractIdentifierAsync(string documentPath, CancellationToken cancellationToken = default)
    {
        try
        {
            string? content;

            // A path that does not exist also lands in the unzip branch, where unzip exits nonzero
            // and the method returns null.
            if (Directory.Exists(documentPath))
            {
                // Legacy flat-file format — DocumentIdentifier is a plain file
                var identifierPath = Path.Combine(documentPath, "Metadata", "DocumentIdentifier");
                if (!File.Exists(identifierPath))
                {
                    _logger.LogDebug("DocumentIdentifier file not found at {Path}", identifierPath);
                    return null;
                }

                content = await File.ReadAllTextAsync(identifierPath, cancellationToken);
            }
            else
            {
                // Modern zip format — extract via /usr/bin/unzip
                var (exitCode, output, error) = await _processHelper.ExecProcessAsync(
                    "/usr/bin/unzip",
                    ["-p", documentPath, MetadataEntryPath],
                    cancellationToken: cancellationToken);

                if (exitCode != 0 || string.IsNullOrWhiteSpace(output))
                {
                    _logger.LogDebug("Failed to extract DocumentIdentifier via unzip (exit={ExitCode}): {Error}", exitCode, error);
                    return null;
                }

                content = output;
            }

            // Trimming drops a trailing newline, so "ABC\n" becomes "ABC". Only the directory
            // branch can still produce an empty result here, because blank unzip output was
            // rejected above.
            var identifier = content.Trim();

            if (string.IsNullOrEmpty(identifier))
            {
                _logger.LogDebug("DocumentIdentifier is empty for {Path}", documentPath);
                return null;
            }

            _logger.LogDebug("Extracted DocumentIdentifier: {Id} from {Path}", identifier, documentPath);
            return identifier;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Failed to extract DocumentIdentifier from {Path}", documentPath);
            return null;
        }
    }
}
