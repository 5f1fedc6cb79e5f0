using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Contracts.Interfaces
{
    /// <summary>
    /// Interface for plugin-specific font processing strategies.
    /// Each plugin (InDesign, Photoshop, etc.) should implement this interface
    /// to provide specialized font slug processing logic.
    /// </summary>
    public interface IPluginFontProcessor
    {
        /// <summary>
        /// Gets the plugin type this processor supports.
        /// </summary>
        PluginType SupportedPluginType { get; }

        /// <summary>
        /// Processes font slugs for the specific plugin type.
        /// </summary>
        /// <param name="documentPath">Path to the document file.</param>
        /// <param name="correlationId">Correlation ID for logging.</param>
        /// <param name="totalFonts">Total fonts from slug data.</param>
        /// <param name="missingFonts">Missing fonts from slug data.</param>
        /// <exception cref="Exception">Thrown when processing fails.</exception>
        Task<(Dictionary<string, InternalFontData>, Dictionary<string, InternalFontData>)> ProcessFontsAsync(string documentPath, string correlationId,List<string> totalFonts,List<string> missingFonts);
    }
}
