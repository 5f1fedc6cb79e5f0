/*
 * Wraps two font-download lookups. One fetches signed download URLs for a set of font MD5s through
 * the GraphQL client. The other recovers a file name from the response-content-disposition query
 * parameter of such a URL.
 */
using Microsoft.Extensions.Logging;
using Quanero.FontDownload.Contracts.Interfaces;
using Quanero.GraphQlClient.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.FontDownload.Core
{
    /// <summary>
    /// Helper class for font download operations.
    /// </summary>
    public class FontDownloadHelper : IFontDownloadHelper
    {
        // ReSharper disable once ConvertToPrimaryConstructor
        public FontDownloadHelper(
            IFileSystemHelper fileSystemHelper,
            IContentDispositionParser contentDispositionParser,
            IGqlClient gqlClient,
            ILogger<FontDownloadHelper> logger)
        {
            _fileSystemHelper = fileSystemHelper;
            _contentDispositionParser = contentDispositionParser;
            _gqlClient = gqlClient;
            _logger = logger;
        }

        private readonly IFileSystemHelper _fileSystemHelper;
        private readonly IContentDispositionParser _contentDispositionParser;
        private readonly IGqlClient _gqlClient;
        private readonly ILogger<FontDownloadHelper> _logger;

        private const string ResponseContentDispositionQueryParam = "response-content-disposition";

        /// <inheritdoc />
        public Task<(Dictionary<string, string>, Exception?)> GetSignedDownloadUrlAsync(
            GraphQLClient.Contracts.Models.FontDownloadActivationType activationType, IEnumerable<string> fontMd5s)
        {
            // The MD5s are materialized once into a list, and the client's URL map and error are
            // returned as they are.
            return _gqlClient.GetDownloadUrl(activationType, fontMd5s.ToList());
        }

        /// <inheritdoc />
        public string? GetFileNameFromDownloadUrl(string downloadUrl)
        {
            try
            {
                // A relative, empty or malformed URL makes the Uri constructor throw, and the
                // catch below turns that into null.
                var uri = new Uri(downloadUrl);
                var downloadEncodedFilename =
                    uri.GetQueryParameterOrDefault(ResponseContentDispositionQueryParam, null);

                // A URL without the parameter yields null instead of a guessed name.
                if (string.IsNullOrEmpty(downloadEncodedFilename))
                {
                    return null;
                }

                var parsedName = _contentDispositionParser.ExtractFileName(downloadEncodedFilename);
                // The parsed name is sanitized here as well. Null comes back when the parameter's
                // value yields no name.
                return string.IsNullOrEmpty(parsedName)
                    ? null
                    : _fileSystemHelper.SanitizeFileName(parsedName);
            }
            catch (Exception e)
            {
                // Only the part before '?' is logged, so the query string stays out of the logs.
                var downloadUrlWithoutQuery = downloadUrl?.Split('?')[0];
                _logger.LogError(e, "Error extracting filename from download URL: {DownloadUrl}", downloadUrlWithoutQuery);
                return null;
            }
        }
    }
}
