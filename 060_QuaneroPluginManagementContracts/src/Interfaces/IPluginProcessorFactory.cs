using Quanero.PluginManagement.Contracts.Enums;

namespace Quanero.PluginManagement.Contracts.Interfaces
{
    /// <summary>
    /// Factory interface for creating plugin-specific font processors.
    /// </summary>
    public interface IPluginProcessorFactory
    {
        /// <summary>
        /// Gets the appropriate font processor for the specified plugin type.
        /// </summary>
        /// <param name="pluginType">The plugin type.</param>
        /// <returns>Font processor for the specified plugin type.</returns>
        IPluginFontProcessor GetProcessor(PluginType pluginType);
    }
}
