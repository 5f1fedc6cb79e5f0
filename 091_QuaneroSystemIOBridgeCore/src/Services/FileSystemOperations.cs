/*
 * Checks whether paths exist, copies files or directory trees, and deletes files or directories
 * through the injected IFileSystem, and reports every outcome as a result object with an error
 * code instead of throwing. Each public method normalizes its paths first. Copy and delete then
 * ask the protected-paths validator before touching the disk, and copy also validates the
 * source-destination relationship and the overwrite flag before any write. A directory copy
 * recurses level by level, and each level deletes what it created if a later step throws, then
 * rethrows so the outer catch blocks can map the exception to a code.
 */
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Quanero.SystemIOBridge.Contracts.Enums;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Core.Services;

/// <summary>
/// Implements file system operations including path existence, copy, and delete.
/// Uses IFileSystem from Testably.Abstractions for cross-platform I/O operations.
/// </summary>
public class FileSystemOperations : IFileSystemOperations
{
    /// <summary>
    /// Every collaborator is injected and only read, so one instance holds no per-call state
    /// between operations.
    /// </summary>
    private readonly IFileSystem _fileSystem;
    private readonly IPathNormalizer _normalizer;
    private readonly IPathValidator _validator;
    private readonly IProtectedPathsValidator _protectedPathsValidator;
    private readonly IErrorMapper _errorMapper;
    private readonly ILogger<FileSystemOperations> _logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="FileSystemOperations"/> class.
    /// </summary>
    /// <param name="fileSystem">File system abstraction.</param>
    /// <param name="normalizer">Path normalizer.</param>
    /// <param name="validator">Path validator.</param>
    /// <param name="protectedPathsValidator">Protected paths validator for security checks.</param>
    /// <param name="errorMapper">Error mapper.</param>
    /// <param name="logger">Logger.</param>
    public FileSystemOperations(
        IFileSystem fileSystem,
        IPathNormalizer normalizer,
        IPathValidator validator,
        IProtectedPathsValidator protectedPathsValidator,
        IErrorMapper errorMapper,
        ILogger<FileSystemOperations> logger)
    {
        _fileSystem = fileSystem;
        _normalizer = normalizer;
        _validator = validator;
        _protectedPathsValidator = protectedPathsValidator;
        _errorMapper = errorMapper;
        _logger = logger;
    }

    /// <summary>
    /// Checks if a file or directory exists at the specified path.
    /// </summary>
    /// <param name="path">The path to check.</param>
    /// <returns>Result containing existence status and path type.</returns>
    public PathExistsResult CheckPathExists(string path)
    {
        try
        {
            // The normalizer throws ArgumentException for null or whitespace input, and
            // Path.GetFullPath can throw on malformed paths; both are caught below and turned into
            // error results.
            var normalized = _normalizer.NormalizePath(path);

            // Files are tested before directories, so a path reported as a file never reaches the
            // directory branch.
            if (_fileSystem.File.Exists(normalized))
            {
                // A symlink is detected only through the ReparsePoint attribute on a file; a
                // directory link falls through to the "directory" result.
                var isSymlink = (_fileSystem.File.GetAttributes(normalized) & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint;
                return new PathExistsResult
                {
                    Path = normalized,
                    Exists = true,
                    Type = isSymlink ? "symlink" : "file",
                    Error = null
                };
            }

            if (_fileSystem.Directory.Exists(normalized))
            {
                return new PathExistsResult
                {
                    Path = normalized,
                    Exists = true,
                    Type = "directory",
                    Error = null
                };
            }

            // A missing path is not an error: Exists is false, Error is null, and Path holds the
            // normalized form.
            return new PathExistsResult
            {
                Path = normalized,
                Exists = false,
                Type = null,
                Error = null
            };
        }
        catch (PathTooLongException ex)
        {
            // Error results echo the raw input path, because normalization itself may be what
            // threw.
            _logger.LogError(ex, "Path too long: {Path}", path);
            return new PathExistsResult
            {
                Path = path,
                Exists = false,
                Type = null,
                Error = new ErrorInfo { Code = FileSystemErrorCode.PathTooLong.ToString(), Message = ex.Message }
            };
        }
        catch (ArgumentException ex)
        {
            // ArgumentNullException derives from ArgumentException, so null paths land here as
            // InvalidPath too.
            _logger.LogError(ex, "Invalid path argument: {Path}", path);
            return new PathExistsResult
            {
                Path = path,
                Exists = false,
                Type = null,
                Error = new ErrorInfo { Code = FileSystemErrorCode.InvalidPath.ToString(), Message = ex.Message }
            };
        }
        catch (UnauthorizedAccessException ex)
        {
            // A fixed message is returned here rather than the exception text.
            _logger.LogWarning(ex, "Access denied checking path: {Path}", path);
            return new PathExistsResult
            {
                Path = path,
                Exists = false,
                Type = null,
                Error = new ErrorInfo { Code = FileSystemErrorCode.AccessDenied.ToString(), Message = "Access denied to path" }
            };
        }
        catch (IOException ex)
        {
            // Any other IOException is turned into a code by the error mapper, while the original
            // message is kept.
            _logger.LogWarning(ex, "I/O error checking path: {Path}", path);
            return new PathExistsResult
            {
                Path = path,
                Exists = false,
                Type = null,
                Error = new ErrorInfo { Code = _errorMapper.MapException(ex).ToString(), Message = ex.Message }
            };
        }
    }

    /// <summary>
    /// Copies a file or directory after validating the source and destination.
    /// </summary>
    /// <param name="item">Copy item containing source, destination, and overwrite flag.</param>
    /// <returns>Result containing success status and error information if applicable.</returns>
    public CopyResult CopyFileOrDirectory(CopyItem item)
    {
        try
        {
            // Both paths are normalized before any check, so "./a/../b" and "b" compare as the
            // same path in the validators below.
            var normalizedSource = _normalizer.NormalizePath(item.Source);
            var normalizedDest = _normalizer.NormalizePath(item.Destination);

            // Check for protected destination paths before copying
            if (_protectedPathsValidator.IsProtectedPath(normalizedDest))
            {
                // Only the destination is checked against protected paths, since the source is
                // only read.
                return CreateCopyErrorResult(item, FileSystemErrorCode.RootProtected,
                    "Cannot copy to protected system directory");
            }

            if (!_fileSystem.File.Exists(normalizedSource) && !_fileSystem.Directory.Exists(normalizedSource))
            {
                // A missing source is reported before the source-destination relationship is
                // checked.
                return CreateCopyErrorResult(item, FileSystemErrorCode.PathNotFound, "Source path does not exist");
            }

            // Validate source-destination relationship BEFORE any dest writes
            var validationResult = _validator.ValidateSourceDestination(normalizedSource, normalizedDest);
            // For example, source "/data/a" with destination "/data/a/b" yields
            // DestinationInsideSource, and "/data/A" with "/data/a" yields
            // SourceEqualsDestination, because the comparison ignores case.
            if (validationResult != FileSystemErrorCode.Success)
            {
                return CreateCopyErrorResult(item, validationResult, _errorMapper.GetErrorMessage(validationResult));
            }

            // Check overwrite setting BEFORE any dest writes
            if (DestinationExistsAndOverwriteDisabled(normalizedDest, item.Overwrite))
            {
                // An existing destination, file or directory, blocks the copy only when Overwrite
                // is false; nothing has been written yet.
                return CreateCopyErrorResult(item, FileSystemErrorCode.DestinationExists,
                    "Destination already exists and overwrite is false");
            }

            // Path.GetDirectoryName is a pure string operation; "/data/out/report.txt" gives
            // "/data/out", and a root path gives null, which the next check skips.
            var destDir = Path.GetDirectoryName(normalizedDest);

            if (!string.IsNullOrEmpty(destDir) && !_fileSystem.Directory.Exists(destDir))
            {
                // Parent directories created here are not added to any rollback list, so they
                // remain if the directory copy below fails.
                _fileSystem.Directory.CreateDirectory(destDir);
            }

            if (_fileSystem.File.Exists(normalizedSource))
            {
                // File.Copy replaces an existing destination only when Overwrite is true.
                _fileSystem.File.Copy(normalizedSource, normalizedDest, item.Overwrite);
            }
            else if (_fileSystem.Directory.Exists(normalizedSource))
            {
                CopyDirectoryRecursive(normalizedSource, normalizedDest, item.Overwrite);
            }

            // The log and the success result use the caller's original paths, not the normalized
            // ones.
            _logger.LogInformation("Successfully copied {Source} to {Destination}", item.Source, item.Destination);

            return new CopyResult
            {
                Source = item.Source,
                Destination = item.Destination,
                Success = true,
                Error = null
            };
        }
        catch (PathTooLongException ex)
        {
            _logger.LogError(ex, "Path too long copying {Source} to {Destination}", item.Source, item.Destination);
            return CreateCopyErrorResult(item, FileSystemErrorCode.PathTooLong, ex.Message);
        }
        catch (ArgumentException ex)
        {
            _logger.LogError(ex, "Invalid argument copying {Source} to {Destination}", item.Source, item.Destination);
            return CreateCopyErrorResult(item, FileSystemErrorCode.InvalidPath, ex.Message);
        }
        catch (UnauthorizedAccessException)
        {
            // Access-denied failures return a fixed message and are not logged.
            return CreateCopyErrorResult(item, FileSystemErrorCode.AccessDenied,
                "Access denied - elevation may be required");
        }
        catch (IOException ex) when (IsDiskFullError(ex))
        {
            // The IOException filters run in order: disk full, then locked, then the generic
            // handler below.
            return CreateCopyErrorResult(item, FileSystemErrorCode.DiskFull, "Insufficient disk space");
        }
        catch (IOException ex) when (IsFileLockedError(ex))
        {
            return CreateCopyErrorResult(item, FileSystemErrorCode.FileLocked, "File is locked by another process");
        }
        catch (IOException ex)
        {
            _logger.LogError(ex, "I/O error copying {Source} to {Destination}", item.Source, item.Destination);
            return CreateCopyErrorResult(item, _errorMapper.MapException(ex), ex.Message);
        }
    }

    /// <summary>
    /// Recursively copies a directory with rollback support on failure.
    /// </summary>
    /// <param name="source">Source directory path.</param>
    /// <param name="dest">Destination directory path.</param>
    /// <param name="overwrite">Whether to overwrite existing files.</param>
    private void CopyDirectoryRecursive(string source, string dest, bool overwrite)
    {
        // Each recursion level keeps its own list, so a failing level deletes only what it
        // created. For example, if copying "/src/x/y" fails, that call removes its own files,
        // rethrows, and the caller then removes "/dst/x" recursively if it created it.
        var createdPaths = new List<string>();

        try
        {
            if (!_fileSystem.Directory.Exists(dest))
            {
                _fileSystem.Directory.CreateDirectory(dest);
                // A destination directory that already existed is not recorded, so rollback never
                // deletes it.
                createdPaths.Add(dest);
            }

            // Copy files first. Clear FileAttributes.ReadOnly on an existing
            // destination file so that it can be overwritten.
            foreach (var file in _fileSystem.Directory.GetFiles(source))
            {
                var fileName = Path.GetFileName(file);
                var destFile = Path.Combine(dest, fileName);
                // Whether the file existed is captured before the copy, so overwritten files are
                // not deleted on rollback. Their old contents are not restored either.
                var destExisted = _fileSystem.File.Exists(destFile);

                if (destExisted)
                {
                    var existingAttrs = _fileSystem.File.GetAttributes(destFile);
                    if ((existingAttrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // Only the ReadOnly bit is cleared; the file's other attributes are kept.
                        _fileSystem.File.SetAttributes(destFile, existingAttrs & ~FileAttributes.ReadOnly);
                    }
                }

                // When overwrite is false and destFile exists, File.Copy throws IOException, which
                // triggers rollback for this level.
                _fileSystem.File.Copy(file, destFile, overwrite);
                if (!destExisted)
                {
                    createdPaths.Add(destFile);
                }
            }

            // Recursively copy subdirectories
            foreach (var subDir in _fileSystem.Directory.GetDirectories(source))
            {
                var subDirName = Path.GetFileName(subDir);
                var destSubDir = Path.Combine(dest, subDirName);
                // Subdirectories are copied after all files at this level, and recursion depth
                // equals the source tree depth.
                CopyDirectoryRecursive(subDir, destSubDir, overwrite);
            }
        }
        catch
        {
            // The bare catch rolls back on any exception type, and throw; rethrows with the
            // original stack so CopyFileOrDirectory can classify it.
            RollbackCopy(createdPaths);
            throw;
        }
    }

    /// <summary>
    /// Attempts to rollback partially copied files/directories by deleting created paths.
    /// Best-effort: ignores rollback failures and does not throw.
    /// </summary>
    /// <param name="createdPaths">List of paths created during copy operation.</param>
    private void RollbackCopy(List<string> createdPaths)
    {
        // Paths are removed in reverse order of creation, so files go before the directory that
        // holds them; the directory is recorded first at each level.
        for (var i = createdPaths.Count - 1; i >= 0; i--)
        {
            try
            {
                var path = createdPaths[i];
                // A path recorded earlier may already be gone, so each one is checked before
                // deleting.
                if (_fileSystem.File.Exists(path))
                {
                    _fileSystem.File.Delete(path);
                }
                else if (_fileSystem.Directory.Exists(path))
                {
                    _fileSystem.Directory.Delete(path, recursive: true);
                }
            }
            catch (IOException)
            {
                // Best-effort rollback - partial state may remain
            }
            catch (UnauthorizedAccessException)
            {
                // Best-effort rollback - may not have permissions
            }
        }
    }

    /// <summary>
    /// Deletes a file or directory immediately.
    /// </summary>
    /// <param name="item">Delete item containing path and recursion flag.</param>
    /// <returns>Result containing success status and error information if applicable.</returns>
    public DeleteResult DeleteFileOrDirectory(DeleteItem item)
    {
        try
        {
            // Normalization errors surface as ArgumentException and are caught below as
            // InvalidPath.
            var normalized = _normalizer.NormalizePath(item.Path);

            // Check for protected paths BEFORE any delete operation
            if (_protectedPathsValidator.IsProtectedPath(normalized))
            {
                // The protected check runs before the existence check, so a protected path is
                // refused even if it does not exist.
                return CreateDeleteErrorResult(item, FileSystemErrorCode.RootProtected,
                    "Cannot delete protected system directory");
            }

            if (!_fileSystem.File.Exists(normalized) && !_fileSystem.Directory.Exists(normalized))
            {
                // Deleting a path that does not exist counts as success, so repeating a delete is
                // harmless; nothing is logged.
                return new DeleteResult
                {
                    Path = item.Path,
                    Success = true,
                    Error = null
                };
            }

            if (_fileSystem.File.Exists(normalized))
            {
                var fileAttributes = _fileSystem.File.GetAttributes(normalized);
                if ((fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // File.Delete can fail on a read-only file, so the ReadOnly bit is cleared
                    // first while the other attributes are kept.
                    _fileSystem.File.SetAttributes(normalized, fileAttributes & ~FileAttributes.ReadOnly);
                }
                _fileSystem.File.Delete(normalized);
            }
            else if (_fileSystem.Directory.Exists(normalized))
            {
                // GetFileSystemEntries counts both files and subdirectories. A non-empty directory
                // with Recursive false is refused without calling Delete.
                if (!item.Recursive && _fileSystem.Directory.GetFileSystemEntries(normalized).Length > 0)
                {
                    return CreateDeleteErrorResult(item, FileSystemErrorCode.DirectoryNotEmpty,
                        "Directory is not empty and recursive is false");
                }
                // When Recursive is false, the directory is known to be empty at this point.
                _fileSystem.Directory.Delete(normalized, item.Recursive);
            }

            _logger.LogInformation("Successfully deleted {Path}", item.Path);

            return new DeleteResult
            {
                Path = item.Path,
                Success = true,
                Error = null
            };
        }
        catch (PathTooLongException ex)
        {
            _logger.LogError(ex, "Path too long deleting {Path}", item.Path);
            return CreateDeleteErrorResult(item, FileSystemErrorCode.PathTooLong, ex.Message);
        }
        catch (ArgumentException ex)
        {
            _logger.LogError(ex, "Invalid argument deleting {Path}", item.Path);
            return CreateDeleteErrorResult(item, FileSystemErrorCode.InvalidPath, ex.Message);
        }
        catch (UnauthorizedAccessException)
        {
            return CreateDeleteErrorResult(item, FileSystemErrorCode.AccessDenied,
                "Access denied - elevation may be required");
        }
        catch (IOException ex) when (ex.HResult == unchecked((int)0x80070020))
        {
            // Only the single HResult that IsFileLockedError checks first is matched here, with no
            // message fallback; other IOExceptions go to the error mapper.
            return CreateDeleteErrorResult(item, FileSystemErrorCode.FileLocked,
                "File or directory is locked by another process");
        }
        catch (IOException ex)
        {
            _logger.LogError(ex, "I/O error deleting {Path}", item.Path);
            return CreateDeleteErrorResult(item, _errorMapper.MapException(ex), ex.Message);
        }
    }

    /// <summary>
    /// The code is stored as the enum member's name, and the result echoes the caller's
    /// unnormalized paths.
    /// </summary>
    private static CopyResult CreateCopyErrorResult(CopyItem item, FileSystemErrorCode code, string message)
    {
        return new CopyResult
        {
            Source = item.Source,
            Destination = item.Destination,
            Success = false,
            Error = new ErrorInfo { Code = code.ToString(), Message = message }
        };
    }

    /// <summary>
    /// Like the copy helper, this reports the caller's original path and the enum name as the code.
    /// </summary>
    private static DeleteResult CreateDeleteErrorResult(DeleteItem item, FileSystemErrorCode code, string message)
    {
        return new DeleteResult
        {
            Path = item.Path,
            Success = false,
            Error = new ErrorInfo { Code = code.ToString(), Message = message }
        };
    }

    /// <summary>
    /// Determines if an IOException is a disk full error.
    /// Uses both HResult-based and message-pattern matching for reliability.
    /// </summary>
    private static bool IsDiskFullError(IOException ex)
    {
        // HResults: HANDLE_DISK_FULL = 0x80070027, DISK_FULL = 0x80070070
        if (ex.HResult == -2147024857 || ex.HResult == -2147024784)
        {
            // Either HResult named in the comment above counts as disk full.
            return true;
        }

        // Message-pattern fallback for platforms where HResult is not set
        var msg = ex.Message.ToLowerInvariant();
        // The message is lowercased with the invariant culture. "There is not enough space on the
        // disk." contains "disk" and "space", so it returns true; "no space left" matches without
        // "disk".
        return (msg.Contains("disk") && (msg.Contains("full") || msg.Contains("space")))
            || msg.Contains("no space left");
    }

    private bool DestinationExistsAndOverwriteDisabled(string normalizedDest, bool overwrite)
    {
        // Returns true only when something exists at the destination and overwrite is off; with
        // Overwrite true this is always false.
        return (_fileSystem.File.Exists(normalizedDest) || _fileSystem.Directory.Exists(normalizedDest)) &&
            !overwrite;
    }

    /// <summary>
    /// Determines if an IOException is a file-locked/sharing-violation error.
    /// Uses both HResult-based and message-pattern matching for reliability.
    /// </summary>
    private static bool IsFileLockedError(IOException ex)
    {
        // HResults: SHARING_VIOLATION = 0x80070020, LOCK_VIOLATION = 0x80070021
        if (ex.HResult == unchecked((int)0x80070020) || ex.HResult == unchecked((int)0x80070021))
        {
            // Both the sharing-violation and the lock-violation HResults map to FileLocked.
            return true;
        }

        // Message-pattern fallback for platforms where HResult is not set
        var msg = ex.Message.ToLowerInvariant();
        // "The process cannot access the file because it is being used by another process."
        // matches on "being used"; "resource busy" covers messages that contain that phrase.
        return msg.Contains("locked") || msg.Contains("being used")
            || msg.Contains("sharing violation") || msg.Contains("resource busy");
    }
}
