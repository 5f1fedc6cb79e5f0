/*
 * A sealed message that wraps a single FontRegistrationBatch and exposes it read-only after
 * construction.
 */
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.ActorMessages
{
    public sealed class TrackSyncUnsyncAuditMessage
    {
        public TrackSyncUnsyncAuditMessage(
            FontRegistrationBatch batch)
        {
            Batch = batch;
        }

        public FontRegistrationBatch Batch { get; }
    }
}
