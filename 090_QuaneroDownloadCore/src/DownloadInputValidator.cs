/*
 * Checks a DownloadRequest before any network work and returns the first failure found, testing
 * URL, then destination, then file name. A request with several problems therefore reports only
 * the earliest one.
 */
using Quanero.Download.Contracts.Interfaces;
using Quanero.Download.Contracts.Models;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.Download.Core;

public class DownloadInputValidator(IFileSystemHelper fileSystemHelper) : IDownloadInputValidator
{
    public ValidationResult ValidateInput(DownloadRequest request)
    {
        if (!IsValidUrl(request.DownloadUrl))
        {
            return ValidationResult.Failure("Invalid download URL: URL must be absolute with a valid scheme");
        }

        if (!IsValidDestinationPath(request.DestinationPath))
        {
            return ValidationResult.Failure("Invalid destination path");
        }

        // A null FileName is allowed because the downloader then takes the name from
        // Content-Disposition.
        if (request.FileName is not null && !fileSystemHelper.IsValidFileName(request.FileName))
        {
            return ValidationResult.Failure(
                "Invalid file name: file name must be a valid file name with an extension");
        }

        return ValidationResult.Success();
    }

    private static bool IsValidUrl(string url)
    {
        try
        {
            // The Uri constructor throws on relative or malformed strings, which the catch maps to
            // false. An absolute URI with another scheme, such as mailto, parses but fails the
            // list check.
            var uri = new Uri(url);
            return new[]
            {
                Uri.UriSchemeHttp,
                Uri.UriSchemeHttps,
                Uri.UriSchemeFile,
                Uri.UriSchemeFtps,
                Uri.UriSchemeFtp
            }.Contains(uri.Scheme);
        }
        catch (Exception)
        {
            return false;
        }
    }

    private bool IsValidDestinationPath(string destinationPath)
    {
        return !string.IsNullOrEmpty(destinationPath) && fileSystemHelper.IsDirPath(destinationPath);
    }
}
