using Quanero.PluginManagement.Contracts.Models;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.PluginManagement.Contracts.Helpers;

/// <summary>
/// Applies <see cref="DocumentFontsData"/> variation hints onto unified <see cref="InternalFontData"/> entries.
/// </summary>
public static class DocumentFontsDataVariationHelper
{
    /// <summary>
    /// Merges non-empty MD5/StyleId from CRUD DB font family records into unified fonts that may have none or wrong values.
    /// </summary>
    public static void MergeHints(InternalFontData font, DocumentFontsData source)
    {
        // Either hint counts as a local match. Is3pf is copied from the source only then, so a
        // record with neither hint changes nothing.
        bool localMatch = !string.IsNullOrEmpty(source.FontMd5) || !string.IsNullOrEmpty(source.StyleId);

        if (!string.IsNullOrEmpty(source.FontMd5))
        {
            // A non-empty source MD5 replaces whatever MD5 the font carried.
            font.Md5 = source.FontMd5;
        }

        if (!string.IsNullOrEmpty(source.StyleId))
        {
            // A non-empty source StyleId replaces whatever StyleId the font carried.
            font.StyleId = localMatch ? source.StyleId : font.StyleId ?? source.StyleId;
        }

        if (localMatch)
        {
            font.Is3pf = source.Is3pf;
        }
    }

    /// <summary>
    /// Merges hints for all fonts that were merged with a CRUD DB record.
    /// </summary>
    /// <returns>Number of fonts that received hints.</returns>
    public static int MergeHints(Dictionary<string, InternalFontData> fonts,
        IReadOnlyDictionary<string, DocumentFontsData> docFontsByPsName)
    {
        int count = 0;
        foreach (var kvp in fonts)
        {
            // Records that carry no hints are still counted, although they change nothing.
            if (docFontsByPsName.TryGetValue(kvp.Key, out var source))
            {
                MergeHints(kvp.Value, source);
                count++;
            }
        }

        return count;
    }
}
