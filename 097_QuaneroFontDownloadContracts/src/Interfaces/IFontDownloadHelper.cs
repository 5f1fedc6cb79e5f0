/*
 * Resolves signed download URLs for fonts by MD5 and extracts file names from download URLs.
 */
using Akka.Streams.Dsl;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontDownload.Contracts.Models;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.FontDownload.Contracts.Interfaces;

public interface IFontDownloadHelper
{
    /// <summary>
    /// A failure can be reported through the tuple's exception, so callers should check it as well
    /// as the dictionary.
    /// </summary>
    Task<(Dictionary<string, string> signedDownloadUrl, Exception? exception)> GetSignedDownloadUrlAsync(
        FontDownloadActivationType activationType,
        IEnumerable<string> fontMd5s);

    string GetFileNameFromDownloadUrl(string downloadUrl);
}
