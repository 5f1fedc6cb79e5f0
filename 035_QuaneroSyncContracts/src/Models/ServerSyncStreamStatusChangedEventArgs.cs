/*
 * Event arguments for status changes of two streams, server sync and font registration; each holds
 * the new status and its timestamp, fixed through primary constructor parameters.
 */
using Quanero.Sync.Contracts.Enums;

namespace Quanero.Sync.Contracts.Models;

public sealed class ServerSyncStreamStatusChangedEventArgs(ServerSyncStreamStatus status, DateTimeOffset lastUpdated) : EventArgs
{
    public ServerSyncStreamStatus Status { get; } = status;

    public DateTimeOffset LastUpdated { get; } = lastUpdated;
}

public sealed class FontRegistrationStreamStatusChangedEventArgs(FontRegistrationStreamStatus status, DateTimeOffset lastUpdated) : EventArgs
{
    public FontRegistrationStreamStatus Status { get; } = status;

    public DateTimeOffset LastUpdated { get; } = lastUpdated;
}
