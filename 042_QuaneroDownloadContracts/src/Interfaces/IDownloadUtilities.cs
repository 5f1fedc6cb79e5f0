/*
 * Exposes a content-disposition parser and a download input validator together through one
 * interface.
 */
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Download.Contracts.Interfaces;

public interface IDownloadUtilities
{
    public IContentDispositionParser ContentDispositionParser { get; }
    public IDownloadInputValidator InputValidator { get; }
}
