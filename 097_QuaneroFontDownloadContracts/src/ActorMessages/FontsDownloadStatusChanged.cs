/*
 * Event message listing per-font download results, forwarded under the name
 * FontsDownloadStatusChanged, which is the same name the subscribe and unsubscribe messages use.
 */
using Quanero.FontDownload.Contracts.Models;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.FontDownload.Contracts.ActorMessages
{
    public record FontsDownloadStatusChanged(
        IEnumerable<FontDownloadResponse> FontDownloadResponses
    ) : ForwardMessageBase("FontsDownloadStatusChanged");
}
