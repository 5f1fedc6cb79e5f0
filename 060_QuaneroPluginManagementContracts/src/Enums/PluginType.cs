namespace Quanero.PluginManagement.Contracts.Enums;

/// <summary>
/// Represents the supported plugin types for font processing.
/// Each type corresponds to a specific application that requires font synchronization.
/// </summary>
public enum PluginType
{
    /// <summary>
    /// Unknown or unspecified plugin type.
    /// </summary>
    Unknown,
    
    /// <summary>
    /// Adobe InDesign plugin.
    /// </summary>
    InDesign,
    
    /// <summary>
    /// Adobe Photoshop plugin.
    /// </summary>
    Photoshop,
    
    /// <summary>
    /// Adobe Illustrator plugin.
    /// </summary>
    Illustrator,
    
    /// <summary>
    /// Adobe After Effects plugin.
    /// </summary>
    AfterEffects,
    
    /// <summary>
    /// Apple iWork plugin (Pages/Numbers/Keynote).
    /// </summary>
    IWork,

    // Names the callers use for the same plug-in types.
    InDesignPlugin = InDesign,
    Pages = IWork,
    IWorkDesktop = IWork,
    WorkIntegration = IWork
}

/// <summary>
/// Extension methods for <see cref="PluginType"/> enum.
/// </summary>
public static class PluginTypeExtensions
{
    /// <summary>
    /// Gets the human-readable application name for the plugin type.
    /// </summary>
    /// <param name="pluginType">The plugin type.</param>
    /// <returns>The application name.</returns>
    public static string GetAppName(this PluginType pluginType)
    {
        // Unknown and any value cast from an undefined number both yield "Unknown". IWork yields
        // "iWork", so the result is not always the member name. The member order differs from
        // PluginHostType, where Photoshop is 1 rather than InDesign, so a plain cast between the
        // two enums mismatches them.
        return pluginType switch
        {
            PluginType.InDesign => "InDesign",
            PluginType.Photoshop => "Photoshop",
            PluginType.Illustrator => "Illustrator",
            PluginType.AfterEffects => "AfterEffects",
            PluginType.IWork => "iWork",
            _ => "Unknown"
        };
    }
}
