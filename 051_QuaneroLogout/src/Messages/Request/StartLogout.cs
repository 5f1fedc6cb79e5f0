/*
 * Starts the logout FSM for a user id, which defaults to null when omitted.
 */
namespace Quanero.Logout.Messages.Request
{
    public class StartLogout
    {
        public string GlobalUserId { get; }

        public StartLogout(string globalUserId = null)
        {
            GlobalUserId = globalUserId;
        }
    }
}
