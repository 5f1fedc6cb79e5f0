/*
 * Reply to a token lookup; unlike the other replies, it is a class. Each constructor sets one
 * property and leaves the other null, and TokenDetails stays writable after construction.
 */
using System;
using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    /// <summary>
    /// Response message from DB actor
    /// </summary>
    public class FindTokenResponseMessage
    {
        public FindTokenResponseMessage(Exception error)
        {
            Error = error;
        }

        public FindTokenResponseMessage(IEnumerable<TokenDetail> tokenDetails)
        {
            TokenDetails = tokenDetails;
        }

        public IEnumerable<TokenDetail> TokenDetails { get; set; }

        public Exception Error { get; }
    }
}
