/*
 * Reported when one lane's download stream ends, with a success flag, optional sink counters and
 * an optional exception.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.FontDownload.Contracts.Models;

namespace Quanero.FontDownload.Contracts.ActorMessages;

public sealed class WorkerStreamCompleted
{
    public required DownloadLane Lane { get; init; }
    public bool Success { get; init; }
    public FontDownloadStreamSinkDetails? SinkDetails { get; init; }
    public Exception? Exception { get; init; }
}    
