using Quanero.Plugin.Core;

namespace Quanero.Plugin
{
    public partial class PluginActionActor
    {
        /// <summary>
        /// Runs the action on each prerequisite of the plugin that lists the action among its
        /// supported action types, in order; false as soon as one fails. A plugin without
        /// prerequisites passes.
        /// </summary>
        /// <param name="plugin">Plugin detail object</param>
        /// <param name="action">Action performed on plugin</param>
        private bool IsPrerequisitesPassed(Plugin.Core.Plugin plugin, string action)
        {
            if (plugin.Prerequisites == null)
            {
                return true;
            }

            PluginActionTypes pluginActionType = (PluginActionTypes)Enum.Parse(typeof(PluginActionTypes), action);
            foreach (Prerequisite prerequisite in plugin.Prerequisites.Where(x => x.ActionTypeSupported?.Contains(action) ?? false))
            {
                if (!HandlePrequisticsActions(plugin, prerequisite, pluginActionType))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
