/*
 * Adapts the proxy credentials manager to .NET's ICredentials, so a proxy-aware HTTP handler can
 * get a user name and password for a given URI, with any failure turned into null.
 */
using System;
using System.Net;
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectUpdater.Proxy;

/// <summary>
/// <see cref="ICredentials"/> that asks the proxy credentials manager for credentials on each request.
/// </summary>
public class ProxyNetworkCredentials : ICredentials
{
    private IProxyCredentialsManager _proxyCredentialsManager;
    private ILogger<ProxyNetworkCredentials> _logger;

    public ProxyNetworkCredentials(
        IProxyCredentialsManager proxyCredentialsManager,
        ILogger<ProxyNetworkCredentials> logger)
    {
        _proxyCredentialsManager = proxyCredentialsManager;
        _logger = logger;
    }

    /// <summary>
    /// Returning null means no credentials are offered; every exception from the manager is logged
    /// and turned into null so a lookup failure does not escape into the request.
    /// </summary>
    public NetworkCredential? GetCredential(Uri uri, string authType)
    {
        try
        {
            _logger.LogDebug("Proxy credentials requested for {Uri} with auth type {AuthType}", uri.AbsoluteUri, authType);
            var credentials = _proxyCredentialsManager.GetCredentials(uri);
            if (credentials is null)
            {
                return null;
            }
            
            // A new NetworkCredential is built on each call from the manager's user name and
            // password.
            return new NetworkCredential(credentials.Username, credentials.Password);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to resolve proxy credentials");
            return null;
        }
    }
}
