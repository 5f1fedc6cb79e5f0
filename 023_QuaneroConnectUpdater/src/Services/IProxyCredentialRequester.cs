/*
 * Asynchronously requests ProxyCredentials for the given proxy server address, with cancellation.
 */
using Quanero.Shareable.Contracts.Models;

namespace Quanero.ConnectUpdater.Services;

public interface IProxyCredentialRequester
{
    Task<ProxyCredentials> RequestProxyCredentialsAsync(Uri proxyServerUri, CancellationToken cancellationToken = default);
}
