namespace Quanero.HttpClient.Contracts.Interfaces;

using Models;
using System.Net.Http;

/// <summary>
/// Helper interface for extracting proxy authentication information from HTTP messages
/// </summary>               
public interface IProxyAuthHelper
{
    /// <summary>
    /// Extracts proxy authentication details from HTTP request and response messages
    /// </summary>           
    ProxyAuthInfo? ExtractProxyAuthDetails(HttpRequestMessage request, HttpResponseMessage response);
}
