/*
 * Read-only snapshot of one asset: its id, local state text and retry count, all set once in the
 * constructor.
 */
namespace Quanero.Sync.Model
{
     public class AssetState
    {
        public string Id { get; }
        public string LocalState { get; }
        public int RetryCount { get; }

        public AssetState(string id, string localState, int retryCount)
        {
            Id = id;
            LocalState = localState;
            RetryCount = retryCount;
        }
    }
}
