/*
 * Has the same shape as StartDeltaSync: a user id plus a token that, when omitted, is default and
 * therefore never cancels.
 */
namespace Quanero.Sync.Contracts.ActorMessages
{
    public class StartFullSync
    {
        public StartFullSync(string userId, 
            CancellationToken cancellationToken = default)
        {
            UserId = userId;
            CancellationToken = cancellationToken;
        }

        public string UserId { get; }
        public CancellationToken CancellationToken { get; }
    }
}
