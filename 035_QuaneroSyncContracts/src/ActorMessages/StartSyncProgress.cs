/*
 * Like StartSync, except that the workspace name is annotated as non-nullable; the constructor
 * still stores both values without checks.
 */
namespace Quanero.Sync.Contracts.ActorMessages
{
    public class StartSyncProgress
    {
        public StartSyncProgress(string userId, string workspaceName)
        {
            UserId = userId;
            WorkspaceName = workspaceName;
        }

        public string UserId { get; }
        public string WorkspaceName { get; }
    }
}
