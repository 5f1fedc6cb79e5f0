namespace Quanero.Sharable.Common.Constants
{
    /// <summary>
    /// Texts of the process and performance log lines.
    /// </summary>
    public static class LogConstant
    {
        public const string FontUnSyncInstallComplete = "FontUnSyncInstallComplete";
        public const string SystemText = "System";
    }
}
