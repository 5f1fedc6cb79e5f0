namespace Quanero.ZeroMqRequestHandlers.Contracts.Enums;

/// <summary>
/// Represents the type of font operation being performed for a project font activation/deactivation.
/// </summary>
public enum ProjectFontOperationType
{
    /// <summary>
    /// Family is 0 and Style is 1, so reordering changes these values.
    /// </summary>
    Family,
    Style
}
