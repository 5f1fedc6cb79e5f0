using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Contracts.Interfaces;

/// <summary>
/// Interface for AOT-safe file system operations that don't require Akka.NET
/// </summary>
public interface IFileSystemOperations
{
    /// <summary>
    /// Checks if a path exists (file or directory)
    /// </summary>
    /// <param name="path">Path to check</param>
    /// <returns>Result with existence status</returns>
    PathExistsResult CheckPathExists(string path);

    /// <summary>
    /// Copies a file or directory (with overwrite support)
    /// </summary>
    /// <param name="item">Copy operation details</param>
    /// <returns>Result with bytes copied or error information</returns>
    CopyResult CopyFileOrDirectory(CopyItem item);

    /// <summary>
    /// Deletes a file or directory
    /// </summary>
    /// <param name="item">Delete operation details</param>
    /// <returns>Result with bytes freed or error information</returns>
    DeleteResult DeleteFileOrDirectory(DeleteItem item);
}
