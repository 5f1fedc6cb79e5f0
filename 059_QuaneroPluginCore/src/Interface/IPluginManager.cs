namespace Quanero.Plugin.Core.Interface
{
    /// <summary>
    /// Implementations report failures through return values and flags rather than exceptions.
    /// </summary>
    public interface IPluginManager
    {
        PluginCollection GetAllPlugins();

        void Disable(Plugin plugin);

        void Enable(Plugin plugin);

        void Install(Plugin id);

        void Uninstall(Plugin id);

        void Update(Plugin plugin);

        bool DeletePluginVersion(Plugin plugin);

        bool CheckPluginStatus(string pluginKey);
        
        bool CopyPrerequisitesFiles(Plugin plugin);

        bool DeletePrerequisitesFiles(Plugin plugin);

        bool IsPluginTargetPathExists(Plugin plugin);

        bool IsPluginHostApplicationExists(Plugin plugin);

        bool CheckAppNotRunning(Plugin plugin);

        /// <summary>
        /// When admin access is missing, filtered plugins that need elevation are disabled instead
        /// of uninstalled.
        /// </summary>
        bool CleanPlugins(Func<Plugin, bool> filterAxn, bool hasAdminAccess);
        bool IsUnSupportedPlugin(Plugin plugin);

        /// <summary>
        /// Checks if AIP file deletion is required for asset installation
        /// </summary>
        /// <param name="plugin">Plugin to check</param>
        /// <returns>True if AIP file exists and deletion is needed, false otherwise</returns>
        bool CheckIfAIPFileDeletionRequired(Plugin plugin);
    }
}
