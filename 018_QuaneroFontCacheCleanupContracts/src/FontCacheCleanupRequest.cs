namespace Quanero.FontCacheCleanup.Contracts.Models;

/// <summary>
/// Request model sent by the UI to trigger font cache cleanup via the Worker.
/// </summary>
public record FontCacheCleanupRequest
{
}
