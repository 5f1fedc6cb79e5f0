/*
 * Maps each request source to a fixed integer priority through a static lookup table, exposed as
 * an extension method on the enum.
 */
using System.Collections.Generic;

namespace Quanero.Database.Contracts.Enums
{
    public static class RequestSourceExtensions
    {
        /// <summary>
        /// Several sources share a number: UI, ConflictOverride, External and ProjectPanel all map
        /// to 5, and MissingFonts, Plugin, ActivityMonitor and OnCloseAll map to 8.
        /// </summary>
        private static readonly Dictionary<RequestSource, int> _priorityMap = new()
        {
            { RequestSource.MissingFonts, 8 },
            { RequestSource.UI, 5 },
            { RequestSource.Sync, 4 },
            { RequestSource.Eventual, 4 },
            { RequestSource.Cleanup, 1 },
            { RequestSource.ConflictResolution, 6 },
            { RequestSource.PerformanceBudget, 2 },
            { RequestSource.ConflictOverride, 5 },
            { RequestSource.BulkActionUI, 3 },
            { RequestSource.External, 5 },
            { RequestSource.ProjectPanel, 5 },
            { RequestSource.Plugin, 8 },
            { RequestSource.FontSyncRetry, 4 },
            { RequestSource.OfflineMode, 1 },
            { RequestSource.ActivityMonitor, 8 },
            { RequestSource.OnCloseAll, 8 },
        };

        public static int ToPriority(this RequestSource source)
        {
            // The indexer throws KeyNotFoundException for any source with no entry, such as an
            // enum member missing from the table or an integer cast to the enum. There is no
            // default value.
            return _priorityMap[source];
        }
    }
}
