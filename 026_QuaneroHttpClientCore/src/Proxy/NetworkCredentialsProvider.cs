/*
 * Supplies credentials on request for a URI and auth type. System default credentials are
 * preferred, then the proxy credentials manager is tried. The result is null when neither has any,
 * or when lookup throws.
 */
using System.Net;
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.HttpClient.Core.Proxy;

public class NetworkCredentialsProvider : ICredentials
{
    private readonly IProxyCredentialsManager _proxyCredentialsManager;
    private readonly ILogger<NetworkCredentialsProvider> _logger;

    public NetworkCredentialsProvider(IProxyCredentialsManager proxyCredentialsManager,
        ILogger<NetworkCredentialsProvider> logger)
    {
        _proxyCredentialsManager = proxyCredentialsManager;
        _logger = logger;
    }

    public NetworkCredential? GetCredential(Uri uri, string authType)
    {
        try
        {
            _logger.LogDebug("Credentials requested for {Uri} with auth type {AuthType}", uri.AbsoluteUri, authType);
            // Try system default credentials first
            var networkCredentials = CredentialCache.DefaultNetworkCredentials;
            // Default credentials are used only when both user name and password are non-empty.
            // Otherwise the manager is asked.
            if (networkCredentials != null &&
                !string.IsNullOrEmpty(networkCredentials.UserName) &&
                !string.IsNullOrEmpty(networkCredentials.Password))
            {
                _logger.LogDebug("Using system default credentials for {Uri}", uri.AbsoluteUri);
                return networkCredentials;
            }

            // Fall back to custom credentials manager
            var creds = _proxyCredentialsManager.GetCredentials(uri);
            // A null return leaves the caller with no credentials for this URI.
            return creds != null ? new NetworkCredential(creds.Username, creds.Password) : null;
        }
        catch (Exception ex)
        {
            // Any failure is logged and turned into null, so the HTTP stack never sees the
            // exception.
            _logger.LogError(ex, "Failed while getting credentials");
            return null;
        }
    }
}
