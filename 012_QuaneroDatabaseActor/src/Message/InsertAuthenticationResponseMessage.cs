/*
 * Reply to an authentication insert. Giving an exception always sets IsSuccess to false, while
 * giving a flag leaves Error null, so a result can be false with no Error.
 */
using System;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    /// <summary>
    /// Response message from DB actor
    /// </summary>
    public struct InsertAuthenticationResponseMessage
    {
        public InsertAuthenticationResponseMessage(Exception error)
        {
            IsSuccess = false;
            Error = error;
        }

        public InsertAuthenticationResponseMessage(bool isSuccess)
        {
            Error = null;
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
        public Exception Error { get; }
    }
}
