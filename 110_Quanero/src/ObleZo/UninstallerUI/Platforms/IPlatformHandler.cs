/*
 * Declares one entry point that takes an ApplicationMode together with a string array of
 * arguments.
 */
using ObleZo.UninstallerUI.Enums;

namespace ObleZo.UninstallerUI.Platforms
{
    public interface IPlatformHandler
    {
        void ProcessApplicationMode(ApplicationMode mode, string[] args);
    }
}
