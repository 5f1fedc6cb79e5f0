namespace Quanero.FontStorage.Contracts.ActorMessages;

/// <summary>
/// Broadcast command to refresh the library font cache for all active workers.
/// </summary>
public sealed record RefreshAllFontCaches;
