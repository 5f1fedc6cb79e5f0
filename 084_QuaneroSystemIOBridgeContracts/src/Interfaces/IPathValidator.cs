using Quanero.SystemIOBridge.Contracts.Enums;

namespace Quanero.SystemIOBridge.Contracts.Interfaces;

/// <summary>
/// Service for validating paths against security rules
/// </summary>
public interface IPathValidator
{
    /// <summary>
    /// Validates a path for basic security (traversal, format)
    /// </summary>
    /// <param name="path">Path to validate</param>
    /// <returns>Validation result with error code if validation fails</returns>
    FileSystemErrorCode ValidatePath(string path);

    /// <summary>
    /// Validates that a path is not a protected system root
    /// </summary>
    /// <param name="path">Path to validate</param>
    /// <returns>Validation result with error code if path is protected</returns>
    FileSystemErrorCode ValidateNotProtectedPath(string path);

    /// <summary>
    /// Validates that source and destination are not equal or nested
    /// </summary>
    /// <param name="source">Source path</param>
    /// <param name="destination">Destination path</param>
    /// <returns>Validation result with error code if validation fails</returns>
    FileSystemErrorCode ValidateSourceDestination(string source, string destination);
}
