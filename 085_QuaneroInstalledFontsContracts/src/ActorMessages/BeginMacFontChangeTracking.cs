namespace Quanero.InstalledFonts.Contracts.ActorMessages;


/// <summary>
/// Message to begin tracking changes to local Mac font directories
/// </summary>
public record BeginMacFontChangeTracking;
