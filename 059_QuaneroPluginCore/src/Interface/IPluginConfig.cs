/*
 * Supplies PluginManager with the plugin list, pending-update checks and version deletion, plus a
 * raw data getter.
 */
namespace Quanero.Plugin.Core.Interface
{
    public interface IPluginConfig
    {
        PluginCollection GetAllPlugins();

        bool CheckForPendingUpdate(Plugin plugin);

        bool DeleteVersion(string Id);

        object GetPluginData();
    }
}
