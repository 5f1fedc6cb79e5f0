/*
 * Lists the operating systems macOS, Windows and Linux; MAC is the default.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum PLATFORM
    {
        MAC,
        WIN,
        LINUX,
    }
}
