/*
 * Asks the process-wide HttpClient.DefaultProxy which proxy a request would use, and reports one
 * only when it differs from the destination itself.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;

namespace Quanero.ConnectUpdater.Utils;

/// <summary>
/// Resolves the host's effective proxy for a request URI via <see cref="HttpClient.DefaultProxy"/>.
/// </summary>
public static class SystemProxyHelper
{
    public static bool TryGetSystemProxyForRequest(Uri requestUri, [NotNullWhen(true)] out Uri? proxyServerUri)
    {
        var systemProxy = System.Net.Http.HttpClient.DefaultProxy;

        if (systemProxy.IsBypassed(requestUri))
        {
            proxyServerUri = null;
            return false;
        }

        var proxyUri = systemProxy.GetProxy(requestUri);
        if (proxyUri == null)
        {
            proxyServerUri = null;
            return false;
        }

        // A proxy URI that matches the request on scheme, host, port and path means the request
        // goes direct, so it is not reported as a proxy.
        if (EqualsAuthorityAndPath(requestUri, proxyUri))
        {
            proxyServerUri = null;
            return false;
        }

        proxyServerUri = proxyUri;
        return true;
    }

    private static bool EqualsAuthorityAndPath(Uri a, Uri b)
    {
        // Query and fragment are left out of the comparison, and the comparison ignores case.
        return Uri.Compare(
            a,
            b,
            UriComponents.Scheme | UriComponents.Host | UriComponents.Port | UriComponents.Path,
            UriFormat.SafeUnescaped,
            StringComparison.OrdinalIgnoreCase) == 0;
    }
}
