/*
 * Immutable pair of a host id and a plugin id, each set once in the constructor.
 */
namespace Quanero.Client.Messages.Request
{

    public class PluginInfo
    {
        public string HostId { get; }
        public string PluginId { get; }

        public PluginInfo(string hostId, string pluginId)
        {
            PluginId = pluginId;
            HostId = hostId;
        }
    }
}
