/*
 * Request to insert authentication records as a batch. The list is stored by reference as given,
 * with no copy or null check.
 */
using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    // send to DB actor
    public struct InsertAuthenticationMessage
    {
        public InsertAuthenticationMessage(IList<AuthenticationDetail> authenticationDetails)
        {
            AuthenticationDetails = authenticationDetails;
        }

        public IList<AuthenticationDetail> AuthenticationDetails { get; }
    }
}
