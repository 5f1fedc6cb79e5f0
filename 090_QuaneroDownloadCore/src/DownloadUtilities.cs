/*
 * Bundles the Content-Disposition parser and the input validator into one dependency, which the
 * downloader reads through these two properties.
 */
using Quanero.Download.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Download.Core;

public class DownloadUtilities(IContentDispositionParser contentDispositionParser, 
    IDownloadInputValidator inputValidator) : IDownloadUtilities
{
    public IContentDispositionParser ContentDispositionParser { get; } = contentDispositionParser;
    public IDownloadInputValidator InputValidator { get; } = inputValidator;
}
