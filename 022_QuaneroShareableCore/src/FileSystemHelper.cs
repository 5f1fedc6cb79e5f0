using Quanero.Shareable.Contracts.Interfaces;
using System.Text;
using System.Text.RegularExpressions;
using IO = System.IO;

namespace Quanero.Shareable.Core;

/// <summary>
/// All IO goes through the injected IFileSystem, so an in-memory or mock file system can replace
/// the real disk. Most methods catch exceptions and report failure as false or null.
/// </summary>
public class FileSystemHelper(IO.Abstractions.IFileSystem fileSystem) : IFileSystemHelper
{
    public IO.Abstractions.IFileSystem FileSystem { get; } = fileSystem;

    public void CreateDirectoryIfNotExists(string dirPath)
    {
        if (!FileSystem.Directory.Exists(dirPath))
        {
            FileSystem.Directory.CreateDirectory(dirPath);
        }
    }

    /// <summary>
    /// A path counts as a directory when the name part or the extension is empty. "Dir/Sub" and
    /// ".env" both return true; "Dir/a.txt" returns false.
    /// </summary>
    public bool IsDirPath(string filePath)
    {
        string fileName = FileSystem.Path.GetFileNameWithoutExtension(filePath);
        string extension = FileSystem.Path.GetExtension(filePath);
        return string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(extension);
    }

    /// <summary>
    /// Fast validity heuristic for a single filename token (NOT a full path).
    /// </summary>
    public bool IsValidFileName(string fileName)
    {
        // Examples: "a.txt" is valid, "README" is not because it has no extension, and "dir/a.txt"
        // is not.
        string ext = FileSystem.Path.GetExtension(fileName);
        string name = FileSystem.Path.GetFileNameWithoutExtension(fileName);
        string dir = FileSystem.Path.GetDirectoryName(fileName);

        // If GetDirectoryName is non-empty, the value contains directory segments (i.e., not a simple filename).
        return !string.IsNullOrEmpty(fileName)
               && !string.IsNullOrEmpty(ext)
               && !string.IsNullOrEmpty(name)
               && string.IsNullOrEmpty(dir);
    }

    /// <summary>
    /// Extracts the filename from a path. For paths without an extension, assumes the last segment is a directory and returns null.
    /// </summary>
    /// <remarks>
    /// Rationale: "Dir/Sub" is treated as a directory (no extension -> null). "Dir/Sub.txt" is treated as a file.
    /// </remarks>
    public string GetFileName(string filePath)
    {
        // Dotfiles such as ".env" also give null here, because they have no name before the
        // extension.
        if (IsDirPath(filePath))
        {
            return null; // No extension -> likely a directory
        }
        return FileSystem.Path.GetFileName(filePath);
    }

    /// <summary>Deletes a file if it exists. Returns false on any IO error.</summary>
    public bool TryDelete(string filePath)
    {
        try
        {
            if (FileSystem.File.Exists(filePath))
            {
                FileSystem.File.Delete(filePath);
            }
            // A missing file counts as success, since the goal is only that the file no longer
            // exists.
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>Deletes a file or directory if it exists. Returns false on any IO error.</summary>
    public bool DeleteFileOrFolder(string path)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return true;
            }

            // Directories are checked first and are removed with all their contents.
            if (FileSystem.Directory.Exists(path))
            {
                FileSystem.Directory.Delete(path, recursive: true);
                return true;
            }

            if (FileSystem.File.Exists(path))
            {
                FileSystem.File.Delete(path);
                return true;
            }

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>Deletes directory if it has no files/subdirs. Returns false on any IO error.</summary>
    public bool DeleteDirIfEmpty(string dirPath)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(dirPath) || !FileSystem.Directory.Exists(dirPath))
            {
                return true;
            }

            // Check both files and subdirs.
            if (FileSystem.Directory.EnumerateFileSystemEntries(dirPath).Any())
            {
                return true; // not empty - treat as success (no-op)
            }

            // With recursive: false, an entry created after the check makes Delete throw, so the
            // method returns false instead of removing the new content.
            FileSystem.Directory.Delete(dirPath, recursive: false);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Characters considered unsafe for a single filename segment (no directory separators).
    /// </summary>
    public HashSet<char> GetInvalidFileNameChars()
    {
        var set = new HashSet<char>();
        foreach (char c in FileSystem.Path.GetInvalidFileNameChars())
        {
            set.Add(c);
        }
        // The platform list differs between operating systems. Quotes and both separators are
        // added so they are removed on every platform.
        set.Add('"');
        set.Add('\'');
        set.Add('/');
        set.Add('\\');
        return set;
    }

    /// <summary>
    /// Sanitizes a file name by removing risky characters and leaving a safe filename suitable for local use.
    /// - Any '/' or '\' are normalized to DirectorySeparatorChar and then removed (so only the basename remains).
    /// </summary>
    /// <returns>Sanitized filename or null if result is empty/invalid</returns>
    public string? SanitizeFileName(string fileName)
    {
        // Normalize separators to current platform, then trim.
        string normalized = fileName.Trim()
                                    .Replace('/', FileSystem.Path.DirectorySeparatorChar)
                                    .Replace('\\', FileSystem.Path.DirectorySeparatorChar);

        // Work with the basename only: drop any "subdirs/" prefix.
        string bounding = FileSystem.Path.GetFileName(normalized);

        // basename empty => no file
        if (string.IsNullOrWhiteSpace(bounding))
        {
            return null;
        }

        HashSet<char> invalidChars = GetInvalidFileNameChars();

        // Walking from the end keeps the indices of unvisited characters stable when Remove shifts
        // the tail.
        var sb = new StringBuilder(bounding);
        // Remove invalid chars from the basename, not the whole filename
        for (int i = sb.Length - 1; i >= 0; i--)
        {
            if (invalidChars.Contains(sb[i]))
            {
                sb.Remove(i, 1);
            }
        }

        // "." and ".." contain no invalid characters, yet they would refer to the current or
        // parent directory. For example, docs/my"file".txt becomes myfile.txt.
        string sanitized = sb.ToString();

        // Validate final (basename) result
        if (string.IsNullOrWhiteSpace(sanitized) || sanitized == "." || sanitized == "..")
        {
            return null;
        }

        return sanitized;
    }

    /// <summary>
    /// Adds a suffix <paramref name="value"/> to the file name, before the file extension
    /// </summary>
    /// <returns>The new file name if there is an extension, null otherwise</returns>
    public string? AddBeforeExtension(string fileName, string value, string connector = "")
    {
        // Only the basename is kept: ("dir/report.pdf", "v2", "_") gives "report_v2.pdf".
        if (string.IsNullOrWhiteSpace(fileName))
        {
            return null;
        }

        string ext = FileSystem.Path.GetExtension(fileName);

        if (string.IsNullOrEmpty(ext))
        {
            return null;
        }

        string nameWithoutExt = FileSystem.Path.GetFileNameWithoutExtension(fileName);
        return $"{nameWithoutExt}{connector}{value}{ext}";
    }

    /// <summary>
    /// Checks if the path is inside the destination path or is the destination path itself.
    /// </summary>
    public bool IsPathUnderDestination(string destinationPath, string path)
    {
        string fullDest = FileSystem.Path.GetFullPath(destinationPath);
        string fullPath = FileSystem.Path.GetFullPath(path);

        // The trailing separator stops "/data/app" from matching "/data/application". GetFullPath
        // has already resolved "..", so "/data/app/../x" counts as outside.
        string destWithSep = fullDest.TrimEnd(FileSystem.Path.DirectorySeparatorChar, FileSystem.Path.AltDirectorySeparatorChar)
                            + FileSystem.Path.DirectorySeparatorChar;

        var comparison = OperatingSystem.IsWindows()
            ? StringComparison.OrdinalIgnoreCase
            : StringComparison.Ordinal;

        return fullPath.StartsWith(destWithSep, comparison) || string.Equals(fullPath, fullDest, comparison);
    }

    public string ResolvePath(string path)
    {
        // Relative paths resolve against the application base directory, not the current working
        // directory.
        return FileSystem.Path.GetFullPath(path, AppContext.BaseDirectory);
    }

    public IEnumerable<string> EnumerateFilesByPattern(string directoryPath, string regexPattern)
    {
        Regex regex;
        IEnumerable<string> files;

        try
        {
            // The one-second timeout bounds each match. An invalid pattern, or a failure when
            // starting the enumeration, gives an empty sequence.
            regex = new Regex(regexPattern, RegexOptions.None, TimeSpan.FromSeconds(1));
            files = FileSystem.Directory.EnumerateFiles(directoryPath, "*", IO.SearchOption.AllDirectories);
        }
        catch (Exception)
        {
            return [];
        }

        return FilterByRegex(files, regex);
    }

    private static IEnumerable<string> FilterByRegex(IEnumerable<string> files, Regex regex)
    {
        foreach (var filePath in files)
        {
            bool match;
            try
            {
                // The pattern is tested against the full path as enumerated, so anchors and
                // directory names in it apply to the whole path.
                match = regex.IsMatch(filePath);
            }
            catch (RegexMatchTimeoutException)
            {
                continue; // ignore pathological files
            }

            if (match)
            {
                yield return filePath;
            }
        }
    }

    /// <summary>
    /// Goes up the chain of parent directories until it finds one that exists.
    /// </summary>
    /// <returns>the first existing parent dir, null if none found</returns>
    public string? FindNearestExistingDirectory(string filePath)
    {
        string? currentPath = FileSystem.Path.GetDirectoryName(filePath);

        // The loop stops at the root, whose GetDirectoryName is null. A bare relative name gives
        // an empty string, and the method returns null.
        while (!string.IsNullOrEmpty(currentPath))
        {
            if (FileSystem.Directory.Exists(currentPath))
            {
                return currentPath;
            }

            currentPath = FileSystem.Path.GetDirectoryName(currentPath);
        }

        return null;
    }

    public bool IsPathRooted(string path)
    {
        return FileSystem.Path.IsPathRooted(path);
    }

    public DateTime? GetFileLastModified(string filePath)
    {
        try
        {
            var lastWriteTimeUtc = FileSystem.File.GetLastWriteTimeUtc(filePath);
            // Times before the Unix epoch are treated as unset. The platform returns such a
            // placeholder time for a missing file instead of throwing.
            if (lastWriteTimeUtc >= DateTime.UnixEpoch)
            {
                return lastWriteTimeUtc;
            }

            var creationTimeUtc = FileSystem.File.GetCreationTimeUtc(filePath);
            if (creationTimeUtc >= DateTime.UnixEpoch)
            {
                return creationTimeUtc;
            }

            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Generates a unique file path by appending a suffix if the path already exists (e.g., "file (1).txt").
    /// </summary>
    /// <param name="filePath">The original file path.</param>
    /// <param name="maxAttempts">Maximum number of attempts before giving up.</param>
    /// <returns>A unique file path.</returns>
    public string GenerateUniqueFilePath(string filePath, int maxAttempts = 1000)
    {
        if (!FileSystem.File.Exists(filePath))
        {
            return filePath;
        }

        string directory = FileSystem.Path.GetDirectoryName(filePath) ?? string.Empty;
        string baseName = FileSystem.Path.GetFileNameWithoutExtension(filePath);
        string extension = FileSystem.Path.GetExtension(filePath);

        // If "report.txt" is taken, this tries "report (1).txt", then "report (2).txt", up to
        // maxAttempts. A path is free only at the moment it was checked.
        for (int i = 1; i <= maxAttempts; i++)
        {
            string candidate = $"{baseName} ({i}){extension}";
            string candidatePath = FileSystem.Path.Combine(directory, candidate);

            if (!FileSystem.File.Exists(candidatePath))
            {
                return candidatePath;
            }
        }

        // If all attempts failed, use timestamp
        string timestampFileName = $"{baseName}_{DateTime.UtcNow:yyyyMMddHHmmssfff}{extension}";
        string timestampPath = FileSystem.Path.Combine(directory, timestampFileName);

        if (!FileSystem.File.Exists(timestampPath))
        {
            return timestampPath;
        }

        // Last resort: use GUID
        string guidFileName = $"{baseName}_{Guid.NewGuid():N}{extension}";
        // The GUID name is returned without an existence check.
        return FileSystem.Path.Combine(directory, guidFileName);
    }

    /// <summary>
    /// Attempts to get the size of a file in bytes.
    /// </summary>
    /// <param name="filePath">The path to the file.</param>
    /// <returns>The file size in bytes, or null if unable to determine.</returns>
    public long? TryGetFileSize(string filePath)
    {
        try
        {
            var fileInfo = FileSystem.FileInfo.New(filePath);
            // Length throws for a missing file, and that case becomes null.
            return fileInfo.Length;
        }
        catch
        {
            return null;
        }
    }
}
