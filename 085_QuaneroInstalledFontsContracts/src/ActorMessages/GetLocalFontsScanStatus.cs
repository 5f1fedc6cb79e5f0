namespace Quanero.InstalledFonts.Contracts.ActorMessages;

/// <summary>
/// Message to request the local fonts scanning progress.
/// </summary>
public record GetLocalFontsScanStatus;
