/*
 * Reply to an authentication lookup. The first constructor's argument defaults to null, so calling
 * it with no argument leaves both AuthenticationDetail and Error null. The exception constructor
 * always clears the detail.
 */
using System;
using Quanero.Sharable.Common.DataModal;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    /// <summary>
    /// Response message from DB actor
    /// </summary>
    public struct FindAuthenticationResponseMessage
    {
        public FindAuthenticationResponseMessage(AuthenticationDetail authenticationDetail = null)
        {
            Error = null;
            AuthenticationDetail = authenticationDetail;
        }

        public FindAuthenticationResponseMessage(Exception error)
        {
            AuthenticationDetail = null;
            Error = error;
        }

        public AuthenticationDetail AuthenticationDetail { get; }
        public Exception Error { get; }
    }
}
