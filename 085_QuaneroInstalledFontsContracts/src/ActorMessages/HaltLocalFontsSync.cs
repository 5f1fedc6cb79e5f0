namespace Quanero.InstalledFonts.Contracts.ActorMessages;


/// <summary>
/// Message to halt local fonts sync
/// </summary>
public record HaltLocalFontsSync;
