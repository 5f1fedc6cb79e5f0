using Quanero.SystemIOBridge.Contracts.Enums;
using Quanero.SystemIOBridge.Contracts.Interfaces;

namespace Quanero.SystemIOBridge.Core.Services;

/// <summary>
/// Validates file system paths for security and correctness.
/// </summary>
public class PathValidator : IPathValidator
{
    private readonly IPathNormalizer _normalizer;
    private readonly IProtectedPathsValidator _protectedPathsValidator;

    /// <summary>
    /// Initializes a new instance of the <see cref="PathValidator"/> class.
    /// </summary>
    /// <param name="normalizer">Path normalizer.</param>
    /// <param name="protectedPathsValidator">Protected paths validator.</param>
    public PathValidator(IPathNormalizer normalizer, IProtectedPathsValidator protectedPathsValidator)
    {
        _normalizer = normalizer;
        _protectedPathsValidator = protectedPathsValidator;
    }

    /// <summary>
    /// Validates a path for basic validity (not empty, no invalid characters, within length limits).
    /// </summary>
    /// <param name="path">The path to validate.</param>
    /// <returns>Error code indicating validation result.</returns>
    public FileSystemErrorCode ValidatePath(string path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            // Checks run in order: blank, then invalid characters, then length. The first failure
            // decides the code.
            return FileSystemErrorCode.InvalidPath;
        }

        // Check for invalid path characters
        var invalidChars = Path.GetInvalidPathChars();
        // The invalid character set is platform-specific.
        if (path.IndexOfAny(invalidChars) >= 0)
        {
            return FileSystemErrorCode.InvalidPath;
        }

        // Check for path length limits (Windows MAX_PATH is 260, modern extended limit is 32767)
        if (path.Length > 32767)
        {
            // Measured on the raw input before any normalization.
            return FileSystemErrorCode.PathTooLong;
        }

        return FileSystemErrorCode.Success;
    }

    /// <summary>
    /// Validates that a normalized path does not target a protected system path.
    /// </summary>
    /// <param name="path">The normalized path to validate.</param>
    /// <returns>Error code indicating validation result.</returns>
    public FileSystemErrorCode ValidateNotProtectedPath(string path)
    {
        try
        {
            // The path is normalized again here, so raw paths are accepted as well.
            var normalized = _normalizer.NormalizePath(path);

            if (_protectedPathsValidator.IsProtectedPath(normalized))
            {
                return FileSystemErrorCode.RootProtected;
            }
            else
            {
                return FileSystemErrorCode.Success;
            }
        }
        catch (ArgumentException)
        {
            return FileSystemErrorCode.InvalidPath;
        }
        catch (IOException)
        {
            // PathTooLongException is an IOException, so an overlong path is reported here as
            // PathInvalid, not PathTooLong.
            return FileSystemErrorCode.InvalidPath;
        }
    }

    /// <summary>
    /// Validates that source and destination are not the same, and destination is not within source.
    /// </summary>
    /// <param name="source">Normalized source path.</param>
    /// <param name="destination">Normalized destination path.</param>
    /// <returns>Error code indicating validation result.</returns>
    public FileSystemErrorCode ValidateSourceDestination(string source, string destination)
    {
        // Blank input is checked before normalization, so it maps to PathInvalid without going
        // through an exception.
        if (string.IsNullOrWhiteSpace(source) || string.IsNullOrWhiteSpace(destination))
        {
            return FileSystemErrorCode.InvalidPath;
        }

        try
        {
            // Normalizing an already normalized path gives the same path back, so callers may pass
            // either form.
            var normalizedSource = _normalizer.NormalizePath(source);
            var normalizedDest = _normalizer.NormalizePath(destination);

            if (string.IsNullOrWhiteSpace(normalizedSource) || string.IsNullOrWhiteSpace(normalizedDest))
            {
                return FileSystemErrorCode.InvalidPath;
            }

            // The comparison ignores case on every platform, so "/data/A" and "/data/a" count as
            // the same location even on a case-sensitive file system.
            if (normalizedSource.Equals(normalizedDest, StringComparison.OrdinalIgnoreCase))
            {
                return FileSystemErrorCode.SourceEqualsDestination;
            }

            // Use string comparison with separator to avoid prefix matching issues
            if (normalizedDest.StartsWith(normalizedSource + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                // Example: source "/data/a" with destination "/data/a/b" lands here, while
                // "/data/ab" does not. Only the primary separator is needed because GetFullPath
                // converts alternate separators on Windows.
                return FileSystemErrorCode.DestinationInsideSource;
            }

            return FileSystemErrorCode.Success;
        }
        catch (ArgumentException)
        {
            return FileSystemErrorCode.InvalidPath;
        }
        catch (IOException)
        {
            return FileSystemErrorCode.InvalidPath;
        }
    }
}
