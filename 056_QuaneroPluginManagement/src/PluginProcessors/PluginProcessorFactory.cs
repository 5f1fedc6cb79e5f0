/*
 * Chooses the font processor for a plugin type. It holds five processors injected by their
 * concrete types in a table keyed by PluginType. GetProcessor looks up that table and throws for
 * any type not registered.
 */
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Interfaces;

namespace Quanero.PluginManagement.PluginProcessors;

public class PluginProcessorFactory : IPluginProcessorFactory
{
    private readonly Dictionary<PluginType, IPluginFontProcessor> _processors;

    public PluginProcessorFactory(
        InDesignFontProcessor inDesignProcessor,
        PhotoshopFontProcessor photoshopProcessor,
        AfterEffectsFontProcessor afterEffectsProcessor,
        IllustratorFontProcessor illustratorProcessor,
        IWorkFontProcessor iWorkProcessor
    )
    {
        // Supporting a new plugin type needs both a constructor parameter and an entry here, and a
        // repeated key would throw at construction.
        _processors = new Dictionary<PluginType, IPluginFontProcessor>
                      {
                          { PluginType.InDesign, inDesignProcessor },
                          { PluginType.Photoshop, photoshopProcessor },
                          { PluginType.AfterEffects, afterEffectsProcessor },
                          { PluginType.Illustrator, illustratorProcessor },
                          { PluginType.IWork, iWorkProcessor }
                      };
    }

    public IPluginFontProcessor GetProcessor(PluginType pluginType)
    {
        if (_processors.TryGetValue(pluginType, out IPluginFontProcessor? processor))
            return processor;

        // The message lists the registered types, for example "InDesign, Photoshop, AfterEffects,
        // Illustrator, IWork".
        throw new NotSupportedException($"Plugin type '{pluginType}' is not supported. Available types: {string.Join(", ", _processors.Keys)}");
    }
}
