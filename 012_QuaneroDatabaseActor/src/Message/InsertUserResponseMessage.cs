/*
 * Reply to a user insert. An exception always means IsSuccess is false, but the bool constructor
 * leaves Error null, so a failed result may also carry no exception.
 */
using System;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    /// <summary>
    /// Response message from DB actor
    /// </summary>
    public struct InsertUserResponseMessage
    {
        public InsertUserResponseMessage(Exception error)
        {
            IsSuccess = false;
            Error = error;
        }

        public InsertUserResponseMessage(bool isSuccess)
        {
            Error = null;
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
        public Exception Error { get; }
    }
}
