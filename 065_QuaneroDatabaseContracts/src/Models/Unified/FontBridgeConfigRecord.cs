namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// Persisted settings for the current user's font bridge (consent to install fonts, download folder).
/// </summary>
public record FontBridgeConfigRecord
{
    /// <summary>
    /// Constant row identifier and record id for the config.
    /// </summary>
    public string Id { get; init; } = "current";

    /// <summary>
    /// Whether the font bridge may install (activate) fonts from preview.
    /// </summary>
    public bool InstallFonts { get; init; } = true;

    /// <summary>
    /// Optional override path for where the font bridge downloads purchased fonts.
    /// </summary>
    public string DownloadFolder { get; init; } = string.Empty;
}
