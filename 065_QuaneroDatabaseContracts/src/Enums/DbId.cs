namespace Quanero.Database.Contracts.Enums;

/// <summary>
/// Enum <c>DbId</c>
/// </summary>
public enum DbId
{
    /// <summary>
    /// HlsDb is 0 and the default. The font cache messages set UnifiedDb explicitly.
    /// </summary>
    HlsDb,
    FmCoreDb,

    UnifiedDb,
    FontBridgeDb
}
