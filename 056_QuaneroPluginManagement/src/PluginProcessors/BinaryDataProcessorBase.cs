/*
 * Runs one font pipeline through the injected IFontDataService. Slug data is fetched and parsed
 * into a dictionary, binary data is merged into it, and it is filtered to the total-fonts list.
 * Subclasses only supply SupportedPluginType.
 */
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Contracts.Enums;
namespace Quanero.PluginManagement.PluginProcessors;

public abstract class BinaryDataProcessorBase : IPluginFontProcessor
{
	protected BinaryDataProcessorBase(IFontDataService fontDataService)
	{
		FontDataService = fontDataService;
	}

	protected IFontDataService FontDataService { get; }

	public abstract PluginType SupportedPluginType { get; }

	public async Task<(Dictionary<string, InternalFontData>, Dictionary<string, InternalFontData>)> ProcessFontsAsync(
		string documentPath, string correlationId, List<string> totalFonts, List<string> missingFonts)
	{
		var deduplicatedFontsDict = await FontDataService.FetchAndParseSlugDataAsync(documentPath, correlationId);
		await FontDataService.FetchAndMergeBinaryDataAsync(documentPath, deduplicatedFontsDict);
		FontDataService.FilterFontsByTotalFontsList(deduplicatedFontsDict, totalFonts);

		// The copy is taken before the missing-font filter, so the first tuple item keeps every
		// font that passed the total-list filter, while the second may be narrowed.
		var originalDict = new Dictionary<string, InternalFontData>(deduplicatedFontsDict);

		if (missingFonts.Count > 0)
			FontDataService.FilterFontsByMissingList(deduplicatedFontsDict, missingFonts);

		return (originalDict, deduplicatedFontsDict);
	}
}
