/*
 * Request to insert a batch of users; the constructor keeps the given list reference without
 * copying or checking it.
 */
using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    // send to DB actor
    public struct InsertUserMessage
    {
        public InsertUserMessage(IList<UserDetail> userDetails)
        {
            UserDetails = userDetails;
        }

        public IList<UserDetail> UserDetails { get; }
    }
}
