/*
 * Reply to a user lookup. With no argument, the first constructor leaves both UserDetail and Error
 * null. The exception constructor always clears UserDetail, so a non-null Error comes with a null
 * UserDetail.
 */
using System;
using Quanero.Sharable.Common.DataModal;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    /// <summary>
    /// Response message from DB actor
    /// </summary>
    public struct FindUserResponseMessage
    {
        public FindUserResponseMessage(UserDetail userDetail = null)
        {
            Error = null;
            UserDetail = userDetail;
        }

        public FindUserResponseMessage(Exception error)
        {
            UserDetail = null;
            Error = error;
        }

        public UserDetail UserDetail { get; }
        public Exception Error { get; }
    }
}
