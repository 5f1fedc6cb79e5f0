/*
 * Binds the shared binary font pipeline to After Effects documents by reporting
 * PluginType.AfterEffects as the supported plugin type.
 */
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Interfaces;

namespace Quanero.PluginManagement.PluginProcessors;

public class AfterEffectsFontProcessor(IFontDataService fontDataService) : BinaryDataProcessorBase(fontDataService)
{
	public override PluginType SupportedPluginType => PluginType.AfterEffects;
}
