using Quanero.HttpClient.Contracts.DataModel;
using System.Net.Http;
using Quanero.HttpClient.Contracts.Models;

namespace Quanero.HttpClient.Contracts.Interfaces;

/// <summary>
/// Observer interface for HTTP responses and proxy authentication events
/// </summary>           
public interface IHttpResponseObserver
{
    /// <summary>
    /// Event for successfully received http response
    /// </summary>           
    event Action<HttpResponseWrapper<HttpContent>> OnHttpResponse;

    /// <summary>
    /// Raises the OnHttpResponse event with the provided response data
    /// </summary>           
    void RaiseOnHttpResponse(HttpResponseWrapper<HttpContent> response);

    /// <summary>
    /// Event for proxy authentication required events
    /// </summary>           
    event Action<ProxyAuthInfo> ProxyAuthRequired;

    /// <summary>
    /// Raises the ProxyAuthRequired event with the provided proxy auth information
    /// </summary>           
    void RaiseProxyAuthRequired(ProxyAuthInfo proxyAuthInfo);
}
