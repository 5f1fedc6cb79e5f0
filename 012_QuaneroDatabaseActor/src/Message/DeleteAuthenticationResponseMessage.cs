/*
 * Reply to an authentication delete. The exception constructor forces IsSuccess to false, and the
 * bool constructor leaves Error null. A default instance also reads as failed with no error.
 */
using System;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    /// <summary>
    /// Response message from DB actor
    /// </summary>
    public struct DeleteAuthenticationResponseMessage
    {
        public DeleteAuthenticationResponseMessage(bool isSuccess)
        {
            Error = null;
            IsSuccess = isSuccess;
        }

        public DeleteAuthenticationResponseMessage(Exception err)
        {
            IsSuccess = false;
            Error = err;
        }

        public bool IsSuccess { get; }
        public Exception Error { get; }
    }
}
