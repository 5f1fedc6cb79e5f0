using Quanero.Sharable.Common.Enums;

namespace Quanero.Sharable.Common.Constants
{
    /// <summary>
    /// Types the helper process gives its notifications (the Type of each output line), which the
    /// app helper process manager routes on.
    /// </summary>
    public static class AppHelperServiceMessgeType
    {
        public const string FOREGROUND_APPLICATION_LAUNCH = nameof(HelperNotification.ForegroundApplicationLaunch);
        public const string APPLICATION_TERMINATE = nameof(HelperNotification.ApplicationTerminate);
        public const string CTFONTMANAGER_FONT_CHANGED_NOTIFICATION = nameof(HelperNotification.CTFontManagerFontChangedNotification);
    }
}
