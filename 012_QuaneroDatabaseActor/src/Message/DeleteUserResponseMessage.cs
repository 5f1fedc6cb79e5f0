/*
 * Reply to a user delete. The exception constructor always sets IsSuccess to false, the bool one
 * clears Error, and a default struct gives false with Error null.
 */
using System;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    /// <summary>
    /// Response message from DB actor
    /// </summary>
    public struct DeleteUserResponseMessage
    {
        public DeleteUserResponseMessage(bool isSuccess)
        {
            Error = null;
            IsSuccess = isSuccess;
        }

        public DeleteUserResponseMessage(Exception err)
        {
            IsSuccess = false;
            Error = err;
        }

        public bool IsSuccess { get; }
        public Exception Error { get; }
    }
}
