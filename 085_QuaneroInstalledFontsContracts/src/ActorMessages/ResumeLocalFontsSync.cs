namespace Quanero.InstalledFonts.Contracts.ActorMessages;


/// <summary>
/// Message to resume local fonts sync
/// </summary>
public record ResumeLocalFontsSync;
