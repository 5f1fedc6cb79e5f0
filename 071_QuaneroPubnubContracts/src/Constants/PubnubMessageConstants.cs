/*
 * Fixed string keys and message names. The status-change and all-messages keys serve as
 * subscription and forwarding keys for the actor messages.
 */
using Quanero.Shareable.Contracts.Constants;

namespace Quanero.Pubnub.Contracts.Constants
{
    public static class PubnubMessageConstants
    {
        public static readonly string StatusChangeMessageKey = "StatusChange";
        public static readonly string AllMessagesKey = "AllMessages";

        public static readonly string SyncFonts = "Sync";
        public static readonly string UnsyncFonts = "Unsync";
        /// <summary>
        /// nameof makes the value the text "RevokeUser".
        /// </summary>
        public static readonly string RevokeUser = nameof(RevokeUser);
    }
}
