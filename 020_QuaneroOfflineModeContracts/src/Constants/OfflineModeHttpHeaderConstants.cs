namespace Quanero.OfflineMode.Contracts.Constants;

/// <summary>
/// HTTP header names are case-insensitive, so receivers match this name in any casing.
/// </summary>
public static class OfflineModeHttpHeaderConstants
{
    /// <summary>
    /// Header key indicating the builder app last time the content was updated from the silo.
    /// </summary>
    public const string LastSeen = "X-Last-Seen";
}
