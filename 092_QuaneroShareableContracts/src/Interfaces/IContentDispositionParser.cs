/*
 * Declares getting the Content-Disposition header from HTTP content headers and extracting the
 * file name it carries.
 */
using System.Net.Http.Headers;

namespace Quanero.Shareable.Contracts.Interfaces;
public interface IContentDispositionParser
{
    string ExtractFileName(string contentDispositionHeader);
    string GetContentDispositionHeader(HttpContentHeaders headers);
}
