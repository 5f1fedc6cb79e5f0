namespace Quanero.Sharable.Common.Constants
{
    /// <summary>
    /// Names the thin-client (copy-only) mode uses.
    /// </summary>
    public static class ThinClient
    {
        /// <summary>
        /// Folder made inside each configured download folder; synced fonts are copied into it.
        /// </summary>
        public const string DOWNLOAD_FOLDER = "ObleZoFonts";
    }
}
