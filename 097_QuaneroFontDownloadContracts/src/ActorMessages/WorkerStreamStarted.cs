/*
 * Reported when a worker starts the download stream for a given lane.
 */
using Quanero.Database.Contracts.Enums;

namespace Quanero.FontDownload.Contracts.ActorMessages;

public sealed class WorkerStreamStarted
{
    public required DownloadLane Lane { get; init; }
}
