/*
 * Reply to a token insert. The exception constructor fixes IsSuccess at false, the bool
 * constructor clears Error, and a default instance is false with no error.
 */
using System;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    /// <summary>
    /// Response message from DB actor
    /// </summary>
    public struct InsertTokenResponseMessage
    {
        public InsertTokenResponseMessage(Exception error)
        {
            IsSuccess = false;
            Error = error;
        }

        public InsertTokenResponseMessage(bool isSuccess)
        {
            Error = null;
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
        public Exception Error { get; }
    }
}
