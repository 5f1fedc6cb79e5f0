/*
 * A message with a required user id and a workspace name that may be null; the constructor stores
 * both without validating them.
 */
namespace Quanero.Sync.Contracts.ActorMessages
{
    public class StartSync
    {
        public StartSync(string userId, string? workspaceName)
        {
            UserId = userId;
            WorkspaceName = workspaceName;
        }

        public string UserId { get; }
        public string? WorkspaceName { get; }
    }
}
