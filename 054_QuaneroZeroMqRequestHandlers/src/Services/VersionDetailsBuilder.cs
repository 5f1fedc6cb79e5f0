using System.Collections.Generic;
using System.Linq;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.ZeroMqRequestHandlers.Services;

/// <summary>
/// Shared helper for building stub version details from metadata
/// Used by both individual font details and bulk analysis handlers
/// </summary>
public static class VersionDetailsBuilder
{
    /// <summary>
    /// Builds stub version details for a font file based on available metadata
    /// </summary>
    /// <param name="md5">File MD5 hash</param>
    /// <param name="meta">Font metadata (can be null)</param>
    /// <returns>List of 4 version detail strings</returns>
    public static IList<string> BuildStubVersionDetails(string md5, FontMetaData? meta = null)
    {
        // With null metadata the display name is empty, so the label below falls back to the
        // md5-first form.
        var displayName = GetDisplayName(meta);
        var version = string.IsNullOrWhiteSpace(meta?.Version) ? "preview" : meta!.Version;
        var psName = string.IsNullOrWhiteSpace(meta?.PsName) ? "unknown-ps-name" : meta!.PsName;
        
        // Example: display name "Inter Bold", version "2.1" and md5 "abc" give "Inter Bold (v2.1,
        // md5:abc)". With no metadata the result is "md5:abc (vpreview)".
        var versionLabel = !string.IsNullOrWhiteSpace(displayName)
            ? $"{displayName} (v{version}, md5:{md5})"
            : $"md5:{md5} (v{version})";

        // Always exactly four entries in this order, each prefixed with the same label.
        return new List<string>
        {
            $"[{versionLabel}] Supports all glyphs used in your document.",
            $"[{versionLabel}] Available when this document was last edited.",
            $"[{versionLabel}] PostScript group: {psName}.",
            $"[{versionLabel}] Version details loaded from Connect Service.",
        };
    }

    /// <summary>
    /// Gets the display name from metadata
    /// </summary>
    private static string GetDisplayName(FontMetaData? meta)
    {
        if (meta == null)
        {
            return string.Empty;
        }

        if (!string.IsNullOrWhiteSpace(meta.StyleDisplayName))
        {
            return meta.StyleDisplayName;
        }

        // Trim removes the joining space when one part is missing, so a null family and a null
        // style yield an empty string rather than " ".
        return $"{meta.FamilyName ?? string.Empty} {meta.FontStyle ?? string.Empty}".Trim();
    }
}
