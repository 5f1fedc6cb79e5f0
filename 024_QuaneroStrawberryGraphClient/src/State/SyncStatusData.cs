using System;
using System.CodeDom.Compiler;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class SyncStatusData
    {
        public SyncStatusData(
            string __typename,
            DateTimeOffset? syncedOn = default,
            string syncedState = default,
            DateTimeOffset? unSyncedOn = default,
            string after = default)
        {
            this.__typename = __typename ?? throw new ArgumentNullException(nameof(__typename));
            SyncedOn = syncedOn;
            SyncedState = syncedState;
            UnSyncedOn = unSyncedOn;
            After = after;
        }

        public string __typename { get; }

        public DateTimeOffset? SyncedOn { get; }

        public string SyncedState { get; }

        public DateTimeOffset? UnSyncedOn { get; }

        public string After { get; }
    }
}
