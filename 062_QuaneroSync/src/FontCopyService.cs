/*
 * Copies a font file into a fixed subfolder under each given download folder, deletes a named file
 * from those subfolders, and clears out font files before asking for the emptied subfolder to be
 * removed. Each method loops over the folders, catches exceptions from each folder's work, logs
 * them, and moves on to the next folder. Copy and delete return the caller's folders that failed,
 * and cleanup returns how many files it deleted. All three build the target path through
 * GetDownloadSubfolderPath, so they act on the same location.
 */
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.Interfaces;

namespace Quanero.Sync;

/// <summary>
///     Copies, deletes, and cleans up downloaded font files.
///     Uses a dedicated subfolder for the bridge application within each download folder.
/// </summary>
public class FontCopyService(IFileSystem fileSystem, IFileSystemHelper fileSystemHelper, ILogger<FontCopyService> logger) : IFontCopyService
{
    /// <summary>
    /// Cleanup only looks inside this subfolder, so other files in the download folder itself are
    /// not touched.
    /// </summary>
    private const string DownloadSubfolderName = "ContosoNextGenFontBridge";

    /// <summary>
    /// The comparer ignores case, so "A.OTF" matches ".otf" and is deleted by cleanup, while
    /// "notes.txt" is kept.
    /// </summary>
    private static readonly HashSet<string> _fontExtensions = new(StringComparer.OrdinalIgnoreCase)
    {
        ".otf", ".ttf", ".woff", ".woff2", ".ttc", ".otc"
    };

    /// <inheritdoc/>
    public async Task<IReadOnlyList<string>> CopyFontToDownloadFoldersAsync(string sourcePath, IReadOnlyList<string> downloadFolders)
    {
        var fileName = fileSystem.Path.GetFileName(sourcePath);
        var failedFolders = new List<string>();

        foreach (var folder in downloadFolders)
        {
            try
            {
                var targetFolder = GetDownloadSubfolderPath(folder);

                if (!fileSystem.Directory.Exists(targetFolder))
                {
                    fileSystem.Directory.CreateDirectory(targetFolder);
                }

                var targetPath = fileSystem.Path.Combine(targetFolder, fileName);

                // FileShare.Read lets other readers open the source during the copy.
                // FileMode.Create overwrites an existing file of the same name in the target, so
                // copying twice does not fail.
                await using var source = fileSystem.FileStream.New(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                await using var destination = fileSystem.FileStream.New(targetPath, FileMode.Create, FileAccess.Write, FileShare.None);
                await source.CopyToAsync(destination);

                logger.LogDebug("Copied font {FileName} to {Folder}", fileName, targetFolder);
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Failed to copy font {FileName} to {Folder}", fileName, folder);
                // Records the folder the caller passed in, not the subfolder path, so the caller
                // can match it against its own list. An empty result means every folder succeeded.
                failedFolders.Add(folder);
            }
        }

        return failedFolders;
    }

    /// <inheritdoc/>
    public Task<IReadOnlyList<string>> DeleteFontFromDownloadFoldersAsync(string fileName, IReadOnlyList<string> downloadFolders)
    {
        var failedFolders = new List<string>();

        foreach (var folder in downloadFolders)
        {
            try
            {
                var targetFolder = GetDownloadSubfolderPath(folder);
                var targetPath = fileSystem.Path.Combine(targetFolder, fileName);

                // A file that is already absent counts as success, so deleting a font that was
                // never copied adds nothing to the failed list.
                if (fileSystem.File.Exists(targetPath))
                {
                    fileSystem.File.Delete(targetPath);
                    logger.LogDebug("Deleted font {FileName} from {Folder}", fileName, targetFolder);
                }
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Failed to delete font {FileName} from {Folder}", fileName, folder);
                failedFolders.Add(folder);
            }
        }

        // The work runs synchronously, and the list is returned as an already completed task.
        return Task.FromResult<IReadOnlyList<string>>(failedFolders);
    }

    /// <inheritdoc/>
    public Task<int> CleanAllFontsFromDownloadFoldersAsync(IReadOnlyList<string> downloadFolders)
    {
        var deletedCount = 0;

        foreach (var folder in downloadFolders)
        {
            var targetFolder = GetDownloadSubfolderPath(folder);

            // A folder with no subfolder is skipped silently and adds nothing to the count.
            if (!fileSystem.Directory.Exists(targetFolder))
            {
                continue;
            }

            try
            {
                var dirInfo = fileSystem.DirectoryInfo.New(targetFolder);
                var files = dirInfo.EnumerateFiles();

                foreach (var file in files)
                {
                    if (!_fontExtensions.Contains(fileSystem.Path.GetExtension(file.Name)))
                    {
                        continue;
                    }

                    // This inner try lets one locked or undeletable file fail alone while the
                    // other files in the folder are still processed. A failed file is not counted.
                    try
                    {
                        file.Delete();
                        deletedCount++;
                        logger.LogDebug("Cleanup: deleted {FileName} from {Folder}", file.Name, targetFolder);
                    }
                    catch (Exception ex)
                    {
                        logger.LogWarning(ex, "Cleanup: failed to delete {FileName} from {Folder}", file.Name, targetFolder);
                    }
                }

                // Runs only after the loop over files, so any font deletions in this folder have
                // already happened.
                fileSystemHelper.DeleteDirIfEmpty(targetFolder);
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Cleanup: failed to enumerate files in {Folder}", targetFolder);
            }
        }

        // FolderCount is the number of folders passed in, including those skipped because they had
        // no subfolder.
        logger.LogInformation("Cleanup: deleted {Count} font files from {FolderCount} download folders", deletedCount, downloadFolders.Count);
        return Task.FromResult(deletedCount);
    }

    /// <summary>
    ///     Gets the path to the dedicated font subfolder within the given download folder.
    /// </summary>
    private string GetDownloadSubfolderPath(string downloadFolder) =>
        fileSystem.Path.Combine(downloadFolder, DownloadSubfolderName);
}
