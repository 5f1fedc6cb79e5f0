using System.Net.Http.Headers;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core;

/// <summary>
/// Reads the file name a download response names in its Content-Disposition header.
/// </summary>
public class ContentDispositionParser : IContentDispositionParser
{
    private const string ContentDispositionHeaderName = "Content-Disposition";

    /// <summary>
    /// Prefers the RFC 5987 "filename*" parameter over "filename"; surrounding quotes are removed.
    /// Returns null when the header cannot be parsed or names no file.
    /// </summary>
    public string ExtractFileName(string contentDispositionHeader)
    {
        if (string.IsNullOrWhiteSpace(contentDispositionHeader)
            || !ContentDispositionHeaderValue.TryParse(contentDispositionHeader, out var value))
        {
            return null!;
        }

        var fileName = !string.IsNullOrWhiteSpace(value.FileNameStar) ? value.FileNameStar : value.FileName;
        return string.IsNullOrWhiteSpace(fileName) ? null! : fileName.Trim('"');
    }

    /// <summary>
    /// Returns the raw header value, or null unless the headers hold exactly one Content-Disposition.
    /// </summary>
    public string GetContentDispositionHeader(HttpContentHeaders headers)
    {
        if (headers is null || !headers.TryGetValues(ContentDispositionHeaderName, out var values))
        {
            return null!;
        }

        var list = values.ToList();
        return list.Count == 1 ? list[0] : null!;
    }
}
