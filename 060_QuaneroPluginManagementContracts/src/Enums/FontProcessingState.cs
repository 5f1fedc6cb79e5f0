namespace Quanero.PluginManagement.Contracts.Enums;

/// <summary>
/// Represents the processing state of a font after it has been categorized.
/// Each font can be in one of these states.
/// </summary>
public enum FontProcessingState
{
    /// <summary>
    /// Font is being activated.
    /// </summary>
    Activating,
    
    /// <summary>
    /// Font has been activated (was missing, now active).
    /// </summary>
    Activated,
    
    /// <summary>
    /// Font has been deactivated (was in total_fonts but not in missing).
    /// </summary>
    Deactivated,

    /// <summary>
    /// The plug-in failed to install the font.
    /// </summary>
    InstallationFailedAtPlugin,

    // Names the callers use for Activating: a tracked font starts as PendingActivation and the
    // batch waits while any is still Initial (not yet categorized as Activated/Deactivated).
    PendingActivation = Activating,
    Initial = Activating
}
