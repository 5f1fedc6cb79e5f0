namespace Quanero.Sharable.Common.Constants
{
    /// <summary>
    /// Routes of PubNub messages: the Method a server message carries (handed on to the
    /// subscribers of that Method), and the pubnub actor's own status-change route.
    /// </summary>
    public static class PubnubMessageType
    {
        public const string AUTHENTICATED_USER = "AuthenticatedUser";
        public const string SYNC_FONTS = "SyncFonts";
        public const string UNSYNC_FONTS = "UnsyncFonts";
        public const string STATUS_CHANGED = "StatusChanged";
    }
}
