/*
 * Request asking a database actor to delete one authentication record, carried as the
 * AuthenticationDetail the constructor receives, unchanged.
 */
using Quanero.Sharable.Common.DataModal;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    // send to DB actor
    public struct DeleteAuthenticationMessage
    {
        public DeleteAuthenticationMessage(AuthenticationDetail authenticationDetail)
        {
            AuthenticationDetail = authenticationDetail;
        }

        public AuthenticationDetail AuthenticationDetail { get; }
    }
}
