using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Interfaces;

namespace Quanero.PluginManagement.PluginProcessors;

/// <summary>
///     Photoshop-specific processor handling binary font data (PS.Name, Slug).
/// </summary>
public class PhotoshopFontProcessor : BinaryDataProcessorBase
{
    /// <summary>
    /// All processing is inherited from BinaryDataProcessorBase. This class only binds it to the
    /// Photoshop plugin type.
    /// </summary>
    public PhotoshopFontProcessor(IFontDataService fontDataService) : base(fontDataService)
    {
    }

    public override PluginType SupportedPluginType => PluginType.Photoshop;
}
