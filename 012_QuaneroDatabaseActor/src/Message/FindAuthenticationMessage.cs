/*
 * Request asking a database actor for the authentication record of the given global user id.
 */
#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    // send to DB actor
    public struct FindAuthenticationMessage
    {
        public FindAuthenticationMessage(string globalUserId)
        {
            GlobalUserId = globalUserId;
        }

        public string GlobalUserId { get; }
    }
}
