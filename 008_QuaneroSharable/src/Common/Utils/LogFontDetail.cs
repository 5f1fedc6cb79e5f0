namespace Quanero.Sharable.Common.Utils
{
    /// <summary>
    /// Font counts of the last passes, kept for the logs.
    /// </summary>
    public static class LogFontDetail
    {
        public static int InstallerNoOfFontsProcessed { get; set; }
    }
}
