/*
 * Builds the local path a downloaded font is saved to: appDataPath, then fontDirectoryName, then a
 * sanitized and validated file name with the font id added before its extension. The name comes
 * from the asset detail first. Only when that name is blank or fails sanitizing is the download
 * actor asked, using the asset's download URL. Any step that yields nothing makes the whole result
 * an empty string rather than an exception.
 */
using Akka.Actor;
using Quanero.Download.Actor.Messages.Request;
using Quanero.Download.Actor.Messages.Response;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Interface;
using Quanero.Sync.Model;

// ReSharper disable StringLiteralTypo

namespace Quanero.Sync.Helper;

public class FontDownloadPathHelper(IFileSystemHelper fileSystemHelper) : IFontDownloadPathHelper
{
    private const string IdConnector = "-";

    public async Task<string> GetPathForFontDownloadAsync(
        ProcessingAssetDetail processingAssetDetail,
        IActorRef downloadActorRef,
        string appDataPath,
        string fontDirectoryName)
    {
        var validFileName = await ResolveValidFileNameAsync(processingAssetDetail, downloadActorRef)
            .ConfigureAwait(false);
        // An empty string, never null, tells the caller that no usable name was found.
        if (string.IsNullOrEmpty(validFileName))
        {
            return string.Empty;
        }

        var fileName = GetFontFileName(processingAssetDetail.Id, validFileName);
        if (string.IsNullOrEmpty(fileName))
        {
            return string.Empty;
        }

        return Path.Combine(appDataPath, fontDirectoryName, fileName);
    }

    private string GetFontFileName(string fontId, string validFileName)
    {
        if (string.IsNullOrWhiteSpace(fontId) || string.IsNullOrWhiteSpace(validFileName))
        {
            return string.Empty;
        }

        return fileSystemHelper.AddBeforeExtension(validFileName, fontId, IdConnector) ?? string.Empty;
    }

    private async Task<string?> ResolveValidFileNameAsync(
        ProcessingAssetDetail processingAssetDetail,
        IActorRef downloadActorRef)
    {
        if (!string.IsNullOrWhiteSpace(processingAssetDetail.FileName))
        {
            var sanitized = TryGetSanitizedValidName(processingAssetDetail.FileName);
            if (sanitized != null)
            {
                return sanitized;
            }
        }

        // This is reached when FileName is blank or its sanitized form is invalid, and it costs an
        // actor round trip.
        var fromDownloadActor = await GetFileNameFromDownloadActorAsync(
            processingAssetDetail.DownloadUrl,
            downloadActorRef).ConfigureAwait(false);

        return TryGetSanitizedValidName(fromDownloadActor) ?? string.Empty;
    }

    private string? TryGetSanitizedValidName(string? fileName)
    {
        if (string.IsNullOrWhiteSpace(fileName))
        {
            return null;
        }

        var sanitized = fileSystemHelper.SanitizeFileName(fileName);
        // A name can survive sanitizing and still be rejected by IsValidFileName. Both cases
        // return null so the caller can fall back.
        if (string.IsNullOrWhiteSpace(sanitized) || !fileSystemHelper.IsValidFileName(sanitized))
        {
            return null;
        }

        return sanitized;
    }

    private static async Task<string> GetFileNameFromDownloadActorAsync(string? downloadUrl, IActorRef downloadActorRef)
    {
        if (string.IsNullOrWhiteSpace(downloadUrl))
        {
            return string.Empty;
        }

        // Ask awaits a ResponseFileName reply, and no explicit timeout is passed here. A blank URL
        // skips the request entirely.
        var response = await downloadActorRef
            .Ask<ResponseFileName>(new RequestFileName(downloadUrl))
            .ConfigureAwait(false);

        return response.FileName ?? string.Empty;
    }
}
