using Quanero.SystemIOBridge.Contracts.Enums;

namespace Quanero.SystemIOBridge.Contracts.Interfaces;

/// <summary>
/// Service for mapping exceptions to error codes and messages
/// </summary>
public interface IErrorMapper
{
    /// <summary>
    /// Maps an exception to a FileSystemErrorCode
    /// </summary>
    /// <param name="ex">Exception to map</param>
    /// <returns>Corresponding FileSystemErrorCode</returns>
    FileSystemErrorCode MapException(Exception ex);

    /// <summary>
    /// Gets a human-readable error message for an error code
    /// </summary>
    /// <param name="code">Error code</param>
    /// <returns>Error message</returns>
    string GetErrorMessage(FileSystemErrorCode code);
}
