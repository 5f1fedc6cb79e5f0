namespace Quanero.InstalledFonts.Contracts.ActorMessages;


/// <summary>
/// Response to a GetLocalFontsScanStatus message, carrying the current LocalFontsScanResult
/// </summary>
public record GetLocalFontsScanStatusResponse(LocalFontsScanResult Result);
