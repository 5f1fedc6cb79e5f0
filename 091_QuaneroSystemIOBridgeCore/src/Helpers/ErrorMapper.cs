/*
 * Turns exceptions raised by file system calls into FileSystemErrorCode values, and turns those
 * codes into fixed English messages. MapException looks at the exception type, and for a plain
 * IOException at its HResult. GetErrorMessage is a pure lookup with no shared state, so the two
 * methods can be called in either order or on their own.
 */
using Quanero.SystemIOBridge.Contracts.Enums;
using Quanero.SystemIOBridge.Contracts.Interfaces;

namespace Quanero.SystemIOBridge.Core.Helpers;

/// <summary>
/// Maps .NET IOExceptions to FileSystemErrorCode enum.
/// </summary>
public class ErrorMapper : IErrorMapper
{
    /// <summary>
    /// Maps a .NET IOException to the corresponding FileSystemErrorCode.
    /// </summary>
    /// <param name="ex">The .NET exception.</param>
    /// <returns>The mapped error code.</returns>
    public FileSystemErrorCode MapException(Exception ex)
    {
        // Arms are tried from top to bottom. DirectoryNotFoundException, FileNotFoundException and
        // PathTooLongException all derive from IOException, so they must stay above the
        // IOException arm; otherwise they would fall into the HResult check. Only three HResult
        // values are recognised, and two of them map to FileLocked. Every other IOException, and
        // every exception outside this list, becomes UnknownError.
        return ex switch
        {
            UnauthorizedAccessException => FileSystemErrorCode.AccessDenied,
            DirectoryNotFoundException => FileSystemErrorCode.PathNotFound,
            FileNotFoundException => FileSystemErrorCode.SourceNotFound,
            PathTooLongException => FileSystemErrorCode.InvalidPath,
            IOException ioEx => ioEx.HResult switch
            {
                unchecked((int)0x80070070) => FileSystemErrorCode.DiskFull,
                unchecked((int)0x80070020) => FileSystemErrorCode.FileLocked,
                unchecked((int)0x80070021) => FileSystemErrorCode.FileLocked,
                _ => FileSystemErrorCode.UnknownError
            },
            _ => FileSystemErrorCode.UnknownError
        };
    }

    /// <summary>
    /// Gets a human-readable error message for the given error code.
    /// </summary>
    /// <param name="code">The error code.</param>
    /// <returns>A human-readable error message.</returns>
    public string GetErrorMessage(FileSystemErrorCode code) => code switch
    {
        FileSystemErrorCode.Success => "Operation completed successfully",
        FileSystemErrorCode.PathNotFound => "Path not found",
        FileSystemErrorCode.AccessDenied => "Access denied - elevation may be required",
        FileSystemErrorCode.DestinationExists => "Destination already exists",
        FileSystemErrorCode.SourceNotFound => "Source path does not exist",
        FileSystemErrorCode.DiskFull => "Insufficient disk space",
        FileSystemErrorCode.FileLocked => "File or directory is locked by another process",
        FileSystemErrorCode.InvalidPath => "Invalid path",
        FileSystemErrorCode.ElevationRequired => "Elevation required for this operation",
        FileSystemErrorCode.ElevationFailed => "Elevation failed",
        FileSystemErrorCode.RootProtected => "Cannot delete protected system directory",
        FileSystemErrorCode.PathTraversal => "Path traversal detected",
        FileSystemErrorCode.SourceEqualsDestination => "Source and destination are the same",
        FileSystemErrorCode.DestinationInsideSource => "Destination is inside source directory",
        FileSystemErrorCode.DirectoryNotEmpty => "Directory is not empty",
        _ => "Unknown error occurred"
    };
}
