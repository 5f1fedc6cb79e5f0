using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.PluginProcessors;

/// <summary>
///     InDesign-specific processor that handles both binary data (PS.Name, Slug) and XMP MD5 enrichment.
///     Returns the <c>(allFonts, missingFonts)</c> tuple.
/// </summary>
public class InDesignFontProcessor : IPluginFontProcessor
{
    private readonly IFontDataService _fontDataService;

    public InDesignFontProcessor(IFontDataService fontDataService)
    {
        _fontDataService = fontDataService;
    }

    public PluginType SupportedPluginType => PluginType.InDesign;

    #region API Implementation

    /// <summary>
    /// When missingFonts is null or empty, the second result is always empty rather than the full
    /// font set.
    /// </summary>
    public async Task<(
            Dictionary<string, InternalFontData>,
            Dictionary<string, InternalFontData>
        )>
        ProcessFontsAsync(
            string documentPath,
            string? correlationId,
            List<string>? totalFonts,
            List<string>? missingFonts
        )
    {
        // 1. PHASE 1: Fetch and parse font data (PS.Name, TS.Slug, font data)
        var allFonts = await _fontDataService.FetchAndParseSlugDataAsync(documentPath, correlationId);

        // 2. PHASE 2: Fetch and merge MD5 data from XMP resources
        await _fontDataService.FetchAndMergeXmpDataAsync(documentPath, allFonts);

        // 3. Filter to the total fonts list
        _fontDataService.FilterFontsByTotalFontsList(allFonts, totalFonts);

        // This snapshot is taken after the total-fonts filter and before the missing-list filter,
        // so the first result keeps every document font. The copy is shallow, so both dictionaries
        // share the same InternalFontData instances.
        Dictionary<string, InternalFontData> allFontsToReturn = new(allFonts);

        // 4. Filter to missing fonts
        if (missingFonts != null && missingFonts.Count > 0)
            _fontDataService.FilterFontsByMissingList(allFonts, missingFonts);
        else
            allFonts.Clear(); // No missing fonts

        return (allFontsToReturn, allFonts);
    }

    #endregion
}
