/*
 * Disposable contract to read, set or clear a deprecated-and-blocked flag; setting takes the
 * blocking app version, and set and clear return a bool.
 */
namespace Quanero.ConnectUpdater.Services;

public interface IConnectServiceAppDeprecatedBlocked : IDisposable
{
    Task<AppDeprecatedBlockedGetOutcome> GetAsync(CancellationToken cancellationToken = default);
    Task<bool> SetAsync(bool appDeprecatedAndBlocked, string blockedAtAppVersion, CancellationToken cancellationToken = default);
    Task<bool> ClearAsync(CancellationToken cancellationToken = default);
}
