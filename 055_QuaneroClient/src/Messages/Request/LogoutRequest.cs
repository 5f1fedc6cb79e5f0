/*
 * Carries one global user id string for a logout, stored unchanged.
 */
namespace Quanero.Client.Messages.Request
{
    public class LogoutRequest
    {
        public string GlobalUserId { get; }

        public LogoutRequest(string globalUserId)
        {
            GlobalUserId = globalUserId;
        }
    }
}
