/*
 * Builds the font dictionaries for an iWork document from plain PostScript names. It fills in
 * details from font info cached for the document path. Every name in the total list becomes a
 * record. Matching cached entries copy their fields into that record in place. The missing
 * dictionary then reuses the same record objects for names that appear in both lists. All work is
 * synchronous, and the result is wrapped in a completed task.
 */
using Microsoft.Extensions.Logging;

using Quanero.GraphQLClient.Contracts.Models;
using Quanero.IWorkIntegration.Services.Interfaces;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.PluginProcessors;

/// <summary>
///     iWork-specific processor handling font metadata cached from API responses.
///     Enriches font data with MD5, FontSenseId, Family, Version from cached document metadata.
/// </summary>
public class IWorkFontProcessor : IPluginFontProcessor
{
    /// <summary>
    /// Printed in the debug dump for any field that stayed null.
    /// </summary>
    private const string NotEnrichedLabel = "(not enriched)";
    private readonly IWorkDocumentMetadataCache _metadataCache;
    private readonly ILogger<IWorkFontProcessor> _logger;

    public IWorkFontProcessor(IWorkDocumentMetadataCache metadataCache, ILogger<IWorkFontProcessor> logger)
    {
        _metadataCache = metadataCache;
        _logger = logger;
    }

    public PluginType SupportedPluginType => PluginType.IWork;

    public Task<(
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
        // Blank names are dropped, and a null list gives an empty dictionary.
        var allFonts = totalFonts?
                      .Where(fontName => !string.IsNullOrWhiteSpace(fontName))
                      .ToDictionary(
                           fontName => fontName,
                           fontName => new InternalFontData
                                       {
                                           PostScriptName = fontName
                                       }
                       )
                    ?? [];

        // Records are changed in place, so the missing dictionary below shares the enriched
        // objects.
        EnrichWithApiMetadata(documentPath, allFonts);

        // Missing names outside the total list are dropped, so total [A, B] with missing [B, C]
        // gives {B}.
        var missingDict = missingFonts?
                         .Where(fontName => !string.IsNullOrWhiteSpace(fontName)
                                         && allFonts.ContainsKey(fontName)
                          )
                         .ToDictionary(fontName => fontName, fontName => allFonts[fontName])
                       ?? [];

        return Task.FromResult((allFonts, missingDict));
    }

    private void EnrichWithApiMetadata(string documentPath, Dictionary<string, InternalFontData> allFonts)
    {
        // The cache is keyed by document path, so nothing is enriched unless font info was stored
        // for this exact path.
        IReadOnlyList<DocumentFontInfo>? documentFonts = _metadataCache.GetFontsInfo(documentPath);

        if (documentFonts == null || documentFonts.Count == 0)
        {
            _logger.LogDebug("No cached API metadata available for {Path}", documentPath);

            return;
        }

        // Entries without a PsName cannot be matched and are skipped, and names are compared
        // case-sensitively.
        var apiLookup = documentFonts
                       .Where(f => !string.IsNullOrEmpty(f.PsName))
                       .ToDictionary(f => f.PsName, f => f, StringComparer.Ordinal);

        var enrichedCount = 0;

        foreach (InternalFontData font in allFonts.Values.Where(f => f.PostScriptName != null && apiLookup.ContainsKey(f.PostScriptName)))
        {
            DocumentFontInfo apiData = apiLookup[font.PostScriptName!];

            font.FontSenseId = apiData.FontSenseId;
            font.Md5 = apiData.Md5;
            font.Family = apiData.FamilyName;
            font.Version = apiData.Version;
            font.FontType = apiData.Format;
            font.Is3pf = apiData.Is3pf;
            font.StyleId = apiData.StyleId;

            // The flag is only set here, never cleared, so it marks fonts whose cached entry
            // carried a style ID.
            if (!string.IsNullOrEmpty(apiData.StyleId))
                font.SlugIncludesStyleId = true;

            enrichedCount++;
        }

        _logger.LogInformation(
            "[iWork Enriched Font Data] Document: {Path} | Total fonts: {Total} | Enriched from API: {Enriched}",
            documentPath,
            allFonts.Count,
            enrichedCount
        );

        // The check avoids building the per-font string when debug logging is off.
        if (_logger.IsEnabled(Microsoft.Extensions.Logging.LogLevel.Debug))
        {
            var fontDetails = string.Join(
                Environment.NewLine,
                allFonts.Values.Select(f => $"  Font: {f.PostScriptName ?? "(null)"} | " +
                                            $"MD5: {f.Md5 ?? NotEnrichedLabel} | " +
                                            $"FontSenseId: {f.FontSenseId ?? NotEnrichedLabel} | " +
                                            $"Family: {f.Family ?? NotEnrichedLabel} | " +
                                            $"Version: {f.Version ?? NotEnrichedLabel} | " +
                                            $"Format: {f.FontType ?? NotEnrichedLabel} | " +
                                            $"Is3pf: {f.Is3pf?.ToString() ?? NotEnrichedLabel} | " +
                                            $"StyleId: {f.StyleId ?? NotEnrichedLabel}"
                       )
                       .ToList()
            );

            _logger.LogDebug(
                "[iWork Enriched Font Data] Document: {Path}{NewLine}{FontDetails}",
                documentPath,
                Environment.NewLine,
                fontDetails
            );
        }
    }
}
