namespace Quanero.PluginManagement.Contracts.Models;

/// <summary>
/// Represents the result of parsing a PostScript name for variable font information.
/// </summary>
public sealed record VariableFontParseResult
{
    /// <summary>
    /// Gets the base PostScript name (may differ from original if parsing extracted variations).
    /// </summary>
    public required string BasePsName { get; init; }

    /// <summary>
    /// Gets the original PostScript name.
    /// </summary>
    public required string OriginalPsName { get; init; }

    /// <summary>
    /// Gets a value indicating whether the font is a variable font.
    /// </summary>
    public required bool IsVariable { get; init; }

    /// <summary>
    /// Gets a value indicating whether the PostScript name contained custom variation instance information.
    /// </summary>
    public required bool IsCustomInstance { get; init; }
}
