using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Quanero.Sharable.Common.DataModal;

namespace Quanero.HttpClient.Interface;

/// <summary>
/// REST calls that always return a wrapper (never throw for HTTP errors); every finished call is
/// also reported to the registered callback.
/// </summary>
public interface IHttpClient
{
    Task<HttpResponseWrapper<string>> GetStringAsync(string url, IDictionary<string, string> headers);
    Task<HttpResponseWrapper<string>> PostAsync(string url, HttpContentWrapper content, IDictionary<string, string> headers);
    Task<HttpResponseWrapper<string>> HeadAsync(string url, IDictionary<string, string> headers);
    void RegisterCallback(Action<HttpResponseWrapper<HttpContent>> callback);
}
