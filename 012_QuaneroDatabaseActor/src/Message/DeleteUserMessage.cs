/*
 * Request asking a database actor to delete a user, holding the given UserDetail as passed.
 */
using Quanero.Sharable.Common.DataModal;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    // send to DB actor
    public struct DeleteUserMessage
    {
        public DeleteUserMessage(UserDetail userDetail)
        {
            UserDetail = userDetail;
        }

        public UserDetail UserDetail { get; }
    }
}
