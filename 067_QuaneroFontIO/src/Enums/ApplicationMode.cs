/*
 * Run modes; the numeric value goes into the single-instance check.
 */
namespace Quanero.FontIO.Enums
{
    public enum ApplicationMode
    {
        UNINSTALLER = 0,
        SERVICE = 1
    }
}
