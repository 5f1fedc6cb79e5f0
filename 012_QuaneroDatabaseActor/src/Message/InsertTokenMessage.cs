/*
 * Request to insert token records. Unlike the other requests, TokenDetails has a setter, so the
 * list can be replaced after construction.
 */
using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    // send to DB actor
    public struct InsertTokenMessage
    {
        public InsertTokenMessage(List<TokenDetail> tokenDetails)
        {
            TokenDetails = tokenDetails;
        }

        public List<TokenDetail> TokenDetails { get; set; }
    }
}
