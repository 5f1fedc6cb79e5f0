/*
 * Actor message that carries one or more font download requests to be added for processing.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.FontDownload.Contracts.ActorMessages;

public sealed class AddFontDownloadRequest
{
    public required IEnumerable<FontDownloadRequest> Requests { get; init; }
}
