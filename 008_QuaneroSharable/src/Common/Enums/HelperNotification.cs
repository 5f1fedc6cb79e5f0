/*
 * Lists notifications for foreground application launch, change and termination, plus a Core Text
 * font-change event.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum HelperNotification
    {
        ForegroundApplicationLaunch,
        ApplicationTerminate,
        ForegroundApplicationChange,
        CTFontManagerFontChangedNotification
    }
}
