namespace Quanero.InstalledFonts.Contracts.ActorMessages;


/// <summary>
/// Message sent when changes to the local installed fonts are detected.
/// </summary>
public record InstalledFontsChangeDetected(string? Detail = null);
