/*
 * Reply to an add-request message; Exception stays null unless the caller passes one to the
 * constructor.
 */
using Quanero.FontDownload.Contracts.Models;

namespace Quanero.FontDownload.Contracts.ActorMessages;

public sealed class AddFontDownloadRequestResponse(Exception? exception = null)
{
    public Exception? Exception { get; init; } = exception;
};
