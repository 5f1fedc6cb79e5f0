using System.Net.Http;
using Quanero.HttpClient.Contracts.DataModel;
using Quanero.HttpClient.Contracts.Interfaces;
using Quanero.HttpClient.Contracts.Models;

namespace Quanero.HttpClient.Core;

/// <summary>
/// Implementation of IHttpResponseObserver that allows multiple subscribers to listen for HTTP responses.
/// </summary>
public class HttpResponseObserver : IHttpResponseObserver
{
    /// <inheritdoc />
    public event Action<HttpResponseWrapper<HttpContent>>? OnHttpResponse;

    /// <inheritdoc />
    public event Action<ProxyAuthInfo>? ProxyAuthRequired;

    /// <inheritdoc />
    public void RaiseOnHttpResponse(HttpResponseWrapper<HttpContent> response)
    {
        // Handlers run synchronously on the sending call, and with no subscribers this does
        // nothing. A throwing handler stops later handlers and propagates to the caller.
        OnHttpResponse?.Invoke(response);
    }

    /// <inheritdoc />
    public void RaiseProxyAuthRequired(ProxyAuthInfo proxyAuthInfo)
    {
        ProxyAuthRequired?.Invoke(proxyAuthInfo);
    }
}
