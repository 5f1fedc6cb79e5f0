/*
 * Declares path, file name and delete helpers, and exposes their System.IO.Abstractions file
 * system through FileSystem. GetFileName, ResolvePath, GetFileLastModified and TryGetFileSize have
 * nullable results, so callers must handle a missing value.
 */
using System;
using System.Collections.Generic;
using System.IO.Abstractions;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IFileSystemHelper
{
    IFileSystem FileSystem { get; }
    void CreateDirectoryIfNotExists(string dirPath);
    string? GetFileName(string filePath);
    bool IsDirPath(string filePath);
    bool TryDelete(string filePath);
    bool DeleteFileOrFolder(string path);
    bool DeleteDirIfEmpty(string dirPath);
    HashSet<char> GetInvalidFileNameChars();
    string SanitizeFileName(string fileName);
    string AddBeforeExtension(string fileName, string value, string connector = "");
    bool IsPathUnderDestination(string destinationPath, string path);
    bool IsValidFileName(string fileName);
    string? ResolvePath(string path);
    /// <summary>
    /// The pattern is a regular expression, not a file-system wildcard.
    /// </summary>
    IEnumerable<string> EnumerateFilesByPattern(string directoryPath, string regexPattern);
    string FindNearestExistingDirectory(string filePath);
    bool IsPathRooted(string path);
    DateTime? GetFileLastModified(string filePath);
    /// <summary>
    /// maxAttempts defaults to 1000 and limits how many candidate paths may be tried.
    /// </summary>
    string GenerateUniqueFilePath(string filePath, int maxAttempts = 1000);
    long? TryGetFileSize(string filePath);
}
