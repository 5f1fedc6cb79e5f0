namespace Quanero.FontCacheCleanup.Contracts.Models;

/// <summary>
/// Request model sent by the UI to trigger a restart of the Windows Font Cache Service.
/// </summary>
public record FontCacheRestartRequest
{
}
