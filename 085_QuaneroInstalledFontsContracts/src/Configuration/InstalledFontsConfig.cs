namespace Quanero.InstalledFonts.Contracts.Configuration;

/// <summary>
///     Represents common configuration options to local fonts services or actors using this package.
/// </summary>
public class InstalledFontsConfig
{
    public bool TreatAdobeFontsAsLocked { get; init; }

    /// <summary>
    /// Defaults to 30 when unset. It is not range-checked here, so zero or negative values pass
    /// through.
    /// </summary>
    public int RefreshDebouncePeriodInSeconds { get; init; } = 30;
}
