/*
 * Event data naming the download lanes affected by newly added font download requests; required
 * forces every initializer to set the list.
 */
using System;
using System.Collections.Generic;
using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Events
{
    public sealed class FontDownloadRequestsAddedEventArgs : EventArgs
    {
        public required List<DownloadLane> ImpactedLanes { get; init; }
    }
}
