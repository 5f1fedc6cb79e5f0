/*
 * Declares platform-specific handling of a chosen ApplicationMode with a string array of
 * arguments.
 */
using Quanero.UninstallerUI.Enums;

namespace Quanero.UninstallerUI.Platforms
{
    public interface IPlatformHandler
    {
        void ProcessApplicationMode(ApplicationMode mode, string[] args);
    }
}
