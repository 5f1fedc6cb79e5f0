/*
 * Shared string values that plugin type and status fields are compared with. They are mutable
 * statics, not constants, so any code can reassign them.
 */
namespace Quanero.Plugin.Core
{
    public class Constants
    {
        public Constants() { }
        /// <summary>
        /// Resolved once, when the class is first used, to the current user's profile folder.
        /// </summary>
        public static string HomeDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        public static string INSTALLED = "INSTALLED";
        public static string UNINSTALLED = "UNINSTALLED";
        public static string FAILED = "FAILED";
        public static string CEP_PLUGIN = "CEP";
        public static string NATIVE_PLUGIN = "NATIVE";
        public static string SKETCH_PLUGIN = "SKETCH";
        public static string INSTALL_FAILED = "INSTALL_FAILED";
        public static string UNINSTALL_FAILED = "UNINSTALL_FAILED";
        public static string ENABLED = "ENABLED";
        public static string DISABLED = "DISABLED";
        public static string UPDATE = "UPDATE";
        public static string UPTODATE = "UPTODATE";
    }
}
