/*
 * Single asynchronous call that asks for a logout to start.
 */
namespace Quanero.ConnectUpdater.Services;

public interface IConnectServiceLogout
{
    Task RequestStartLogoutAsync(CancellationToken cancellationToken = default);
}
