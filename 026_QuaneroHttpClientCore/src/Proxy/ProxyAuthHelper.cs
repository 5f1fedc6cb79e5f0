using Microsoft.Extensions.Logging;
using Quanero.HttpClient.Contracts.Enums;
using Quanero.HttpClient.Contracts.Interfaces;
using Quanero.HttpClient.Contracts.Models;
using NetHttp = System.Net.Http;
using NetHttpHeaders = System.Net.Http.Headers;

namespace Quanero.HttpClient.Core.Proxy;

/// <summary>
/// Service for handling proxy authentication in HTTP client operations.
/// Pure System.Net.Http implementation without third-party dependencies.
/// </summary>
public class ProxyAuthHelper : IProxyAuthHelper
{
    private readonly ILogger<ProxyAuthHelper> _logger;

    public ProxyAuthHelper(ILogger<ProxyAuthHelper> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Extracts proxy authentication details from an HttpResponseMessage.
    /// Optimized for .NET 10 compatibility with no third-party dependencies.
    /// </summary>
    public ProxyAuthInfo? ExtractProxyAuthDetails(NetHttp.HttpRequestMessage request, NetHttp.HttpResponseMessage? response)
    {
        // Never throws. Any failure is logged and null is returned, and the caller then raises no
        // event.
        try
        {
            var targetUrl = request.RequestUri;
            var proxyUrl = ExtractProxyUrl(request);
            var authType = ExtractAuthenticationType(response);
            // Null when response is null, as it is on the exception path of HttpDelegatingHandler.
            var authenticateHeader = ExtractProxyAuthenticateHeader(response);

            var proxyInfo = new ProxyAuthInfo
            {
                ProxyUrl = proxyUrl,
                TargetUrl = targetUrl,
                AuthenticationType = authType,
                ProxyAuthenticateHeader = authenticateHeader
            };

            _logger.LogWarning(
                "Proxy authentication required. Target: {TargetUrl}, Proxy: {ProxyUrl}, Auth: {AuthType}",
                targetUrl?.ToString() ?? "unknown",
                proxyUrl?.ToString() ?? "unknown",
                authType);

            return proxyInfo;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to extract proxy authentication details from 407 response");
            return null;
        }
    }

    /// <summary>
    /// Extracts proxy URL from request options or from the configured proxy.
    /// </summary>
    private Uri? ExtractProxyUrl(NetHttp.HttpRequestMessage request)
    {
        try
        {
            // A per-request "ProxyUrl" option takes precedence. A value that is not an absolute
            // URI falls through to the default proxy.
            if (request.Options.TryGetValue(new NetHttp.HttpRequestOptionsKey<string>("ProxyUrl"), out var proxyUrlStr))
            {
                if (Uri.TryCreate(proxyUrlStr, UriKind.Absolute, out var proxyUri))
                {
                    return proxyUri;
                }
            }

            // Try to get proxy from the default HttpClientHandler
            var defaultProxy = NetHttp.HttpClient.DefaultProxy;
            // HttpClient.DefaultProxy is the process-wide default, so a proxy set directly on a
            // handler is seen only through the ProxyUrl option.
            if (defaultProxy != null && request.RequestUri != null)
            {
                var proxyForUri = defaultProxy.GetProxy(request.RequestUri);
                // GetProxy returns the destination itself when the URI bypasses the proxy. That
                // case yields null, not the target URL.
                if (proxyForUri != null && proxyForUri != request.RequestUri)
                {
                    return proxyForUri;
                }
            }
        }
        catch (Exception ex)
        {
            _logger.LogDebug(ex, "Unable to extract proxy URL from request");
        }

        return null;
    }

    /// <summary>
    /// Determines the proxy authentication type from the response.
    /// Analyzes the Proxy-Authenticate header to determine the authentication scheme.
    /// </summary>
    private ProxyAuthenticationType ExtractAuthenticationType(NetHttp.HttpResponseMessage? response)
    {
        // No response or no header gives Unknown.
        var proxyAuthenticateHeader = ExtractProxyAuthenticateHeader(response);

        if (string.IsNullOrWhiteSpace(proxyAuthenticateHeader))
        {
            return ProxyAuthenticationType.Unknown;
        }

        // Only the first header value is checked, by case-insensitive prefix; for example, "Basic
        // realm=\"x\"" gives Basic. If a proxy offers several schemes as separate values, the
        // first one decides.
        if (proxyAuthenticateHeader.StartsWith("Basic", StringComparison.OrdinalIgnoreCase))
        {
            return ProxyAuthenticationType.Basic;
        }

        if (proxyAuthenticateHeader.StartsWith("NTLM", StringComparison.OrdinalIgnoreCase))
        {
            return ProxyAuthenticationType.Ntlm;
        }

        if (proxyAuthenticateHeader.StartsWith("Negotiate", StringComparison.OrdinalIgnoreCase))
        {
            return ProxyAuthenticationType.Negotiate;
        }

        if (proxyAuthenticateHeader.StartsWith("Digest", StringComparison.OrdinalIgnoreCase))
        {
            return ProxyAuthenticationType.Digest;
        }

        _logger.LogWarning("Unknown proxy authentication type: {AuthHeader}", proxyAuthenticateHeader);
        return ProxyAuthenticationType.Unknown;
    }

    /// <summary>
    /// Extracts the Proxy-Authenticate header value from the response.
    /// </summary>
    /// <param name="response">The HTTP response message.</param>
    /// <returns>The Proxy-Authenticate header value, or null if not found.</returns>
    private string? ExtractProxyAuthenticateHeader(NetHttp.HttpResponseMessage? response)
    {
        try
        {
            // A missing header yields a default pair whose Value is null, so this returns null
            // rather than throwing.
            return response?.Headers
                .FirstOrDefault(h => h.Key.Equals("Proxy-Authenticate", StringComparison.OrdinalIgnoreCase))
                .Value?.FirstOrDefault();
        }
        catch (Exception ex)
        {
            _logger.LogDebug(ex, "Unable to extract Proxy-Authenticate header");
        }

        return null;
    }
}
