/*
 * Ordered plugin list, used both for the JSON plugins array and for the cache.
 */
using System.Collections.ObjectModel;

namespace Quanero.Plugin.Core
{
    public class PluginCollection: Collection<Plugin>
    {
        public PluginCollection() { }
    }
}
