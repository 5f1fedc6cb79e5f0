/*
 * Names the supervisor's behaviours, with NotInitialised as its starting state.
 */
namespace Quanero.InstalledFontsInfo.Enums
{
    public enum InstalledFontsInfoSupervisorState
    {
        Idle = 0,
        Processing = 1,
        Hold = 2,
        NotInitialised = 3
    }
}
