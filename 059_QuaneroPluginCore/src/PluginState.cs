/*
 * Holds status strings for install, uninstall, enable, disable and update outcomes as static
 * fields; each value equals its field name.
 */
namespace Quanero.Plugin.Core
{
    public class PluginState
    {
        public static string INSTALLED = "INSTALLED", UNINSTALLED = "UNINSTALLED", FAILED = "FAILED";

        public static string INSTALL_FAILED = "INSTALL_FAILED", UNINSTALL_FAILED = "UNINSTALL_FAILED";

        public static string ENABLED = "ENABLED", DISABLED = "DISABLED";

        public static string UPDATE = "UPDATE", UPTODATE = "UPTODATE", UPDATE_FAILED = "UPDATE_FAILED",
            ENABLE_FAILED = "ENABLE_FAILED", DISABLE_FAILED = "DISABLE_FAILED";
    }
}
