/*
 * Copies font files into a named subfolder of a fonts folder chosen by FontRegistrationFolder, and
 * deletes them again, reporting each outcome as a result object instead of throwing. Register
 * copies each requested file. Deregister deletes the files named in the requests. DeregisterAll
 * deletes every file in the subfolder that matches a pattern. GetFontsFolderPath resolves the
 * target folder and creates the subfolder as a side effect; the copy path and DeregisterAll both
 * rely on that before they touch files.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.FontManager.Contracts.Configs;
using Quanero.FontManager.Contracts.Enums;
using Quanero.FontManager.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Microsoft.Extensions.Logging;

namespace Quanero.FontManager.Core;

/// <summary>
/// Copies font files into a fixed subfolder of the user or library Fonts folder and deletes them
/// again. The subfolder name defaults to "Vallania".
/// </summary>
public class FontFolderRegistrationMethod(IPathHelper pathHelper, IFileSystemHelper fileSystemHelper, ILogger<FontFolderRegistrationMethod> logger, string registrationSubfolderName = "Vallania") : IFontFolderRegistrationMethod
{
    /// <summary>
    /// Appended to the base fonts folder by GetFontsFolderPath, so every registered file lives
    /// under this one subfolder.
    /// </summary>
    readonly string _registrationSubfolderName = registrationSubfolderName;

    public List<FontOperationResult> Deregister(IEnumerable<FontOperationRequest> fontRequests) => DeleteFontFiles(fontRequests);

    /// <summary>
    /// Returns an exception only when the whole operation fails; a per-file delete error instead
    /// adds that path to the returned list.
    /// </summary>
    public (Exception?, List<string>) DeregisterAll(FontRegistrationFolder folder, string fontPathPattern)
    {
        try
        {
            // A folder value other than UserLocal or SystemLocal yields null here, and the throw
            // is caught below and returned as (ex, []).
            var folderPath = GetFontsFolderPath(folder) ?? throw new InvalidOperationException($"Invalid Registration Folder {folder}" );

            var registeredFonts = new List<string>();
            var deletedFonts = fileSystemHelper.EnumerateFilesByPattern(folderPath, fontPathPattern);

            foreach (var deleteFonts in deletedFonts)
            {
                // DeleteFontFile logs its own error and returns it, so the list collects the paths
                // that could not be removed.
                var error = DeleteFontFile(deleteFonts);
                if (error is not null)
                {
                    registeredFonts.Add(deleteFonts);
                }
            }

            // Runs after the loop so the subfolder is removed only once all matching files are
            // gone; if any file remains, the folder stays.
            fileSystemHelper.DeleteDirIfEmpty(folderPath);
            return (null, registeredFonts);
        }
        catch (Exception ex)
        {
            return (ex, []);
        }
    }

    public List<FontRegistrationResult> Register(IEnumerable<FolderFontRegistrationRequest> fontRequests)
    {
        var results = new List<FontRegistrationResult>();
        foreach (var request in fontRequests)
        {
            // On failure the returned path is string.Empty, so ActivationPath is empty for failed
            // copies.
            var (filePath, copyError) = CopyFontFile(request.FontPath, request.RegistrationFolder);
            var isSuccess = copyError is null;
            // One result per request, in request order. ActivationScope is CurrentUser whichever
            // folder was used, and RegistrationHandle is always empty.
            results.Add(new FontRegistrationResult
            {
                RequestId = request.RequestId,
                ActivationPath = filePath,
                RegistrationHandle = string.Empty,
                ErrorCode = isSuccess ? FontRegistrationErrorCode.RegistrationSuccessful.ToString() : FontRegistrationErrorCode.FontRegistrationFailed.ToString(),
                ErrorMessage = copyError?.Message ?? string.Empty,
                ActivationScope = FontRegistrationScope.CurrentUser,
                ActivationState = isSuccess ? FontActivationState.Activated : FontActivationState.Deactivated
            });
        }

        return results;
    }

    List<FontOperationResult> DeleteFontFiles(IEnumerable<FontOperationRequest> fontRequests)
    {
        var results = new List<FontOperationResult>();
        foreach (var request in fontRequests)
        {
            var deregisterError = DeleteFontFile(request.FontPath);

            var isSuccess = deregisterError is null;
            // Success maps to state Deactivated with scope CurrentUser; failure maps to Activated
            // with scope Unknown, since the file is assumed still present.
            results.Add(new FontOperationResult()
            {
                RequestId = request.RequestId,
                ErrorCode = isSuccess ? FontRegistrationErrorCode.RegistrationSuccessful.ToString() : FontRegistrationErrorCode.DeRegistrationFailed.ToString(),
                ErrorMessage = deregisterError?.Message ?? string.Empty,
                ActivationScope = isSuccess ? FontRegistrationScope.CurrentUser : FontRegistrationScope.Unknown,
                ActivationState = isSuccess ? FontActivationState.Deactivated : FontActivationState.Activated
            });
        }

        return results;
    }

    Exception? DeleteFontFile(string fontFilePath)
    {
        try
        {
            // A file that is already missing counts as deleted, so deregistering the same path
            // twice reports success both times.
            if (!fileSystemHelper.FileSystem.File.Exists(fontFilePath)) return null;
            fileSystemHelper.FileSystem.File.Delete(fontFilePath);
            return null;
        }
        catch (Exception ex)
        {
            logger.LogError(ex,"[Deactivation] Error while Deleting file path {Path}", fontFilePath);
            return ex;
        }
    }

    (string filePath, Exception? exception) CopyFontFile(string sourceFilePath, FontRegistrationFolder fontRegistrationFolder)
    {
        try
        {
            var folderPath = GetFontsFolderPath(fontRegistrationFolder) ?? throw new InvalidOperationException($"Invalid Registration Folder {fontRegistrationFolder}" );
            // Only the file name of the source is kept, e.g. "/src/A.otf" for UserLocal becomes
            // "<Fonts>/Vallania/A.otf".
            var filePath = Path.Combine(folderPath, Path.GetFileName(sourceFilePath));
            // With overwrite set, a second font with the same file name replaces the first instead
            // of failing.
            fileSystemHelper.FileSystem.File.Copy(sourceFilePath, filePath, overwrite: true);
            return (filePath, null);
        }
        catch (Exception ex)
        {
            return (string.Empty, ex);
        }
    }

    public string? GetFontsFolderPath(FontRegistrationFolder fontRegistrationFolder)
    {
        string? folderPath = fontRegistrationFolder switch
        {
            FontRegistrationFolder.UserLocal => pathHelper.GetFolderPath(MacFolder.Fonts),
            FontRegistrationFolder.SystemLocal => pathHelper.GetFolderPath(MacFolder.LibraryFonts),
            _ => null
        };

        // An unrecognised folder value stops here before any directory is created.
        if (folderPath is null) return null;

        var newFolderPath = Path.Combine(folderPath, _registrationSubfolderName);
        // Called on every lookup, so Register and DeregisterAll always find the subfolder in place
        // before copying or enumerating.
        fileSystemHelper.FileSystem.Directory.CreateDirectory(newFolderPath);
        return newFolderPath;
    }
}
