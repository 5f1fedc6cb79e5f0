namespace Quanero.ZeroMqRequestHandlers.Contracts.Enums;

/// <summary>
/// Represents the action type for project font activation/deactivation operations.
/// </summary>
public enum ProjectFontAction
{
    /// <summary>
    /// Activate is 0 and Deactivate is 1 by declaration order, so reordering changes these values.
    /// </summary>
    Activate,
    Deactivate
}
