using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Quanero.HttpClient.Interface;
using Quanero.Sharable.Common.Constants;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.Interface;

namespace Quanero.RestClient.Actor;

/// <summary>
/// IHttpClient over the named DEFAULT client of IHttpClientFactory. Every request carries the
/// headers of the shared header registry (the app's default headers and, once signed in, the
/// session cookie) besides its own. A call that fails before any reply gives a wrapper with
/// status 0 and the error text as content.
/// </summary>
public class HttpClientWrapper : IHttpClient
{
    private readonly IHttpClientFactory httpClientFactory;
    private readonly IHttpHeadersRegistry httpHeadersRegistry;
    /// <summary>
    /// Guarded by its own lock, since registration and notification can run on different threads.
    /// </summary>
    private readonly List<Action<HttpResponseWrapper<HttpContent>>> callbacks = new();

    public HttpClientWrapper(IHttpClientFactory httpClientFactory, IHttpHeadersRegistry httpHeadersRegistry)
    {
        this.httpClientFactory = httpClientFactory;
        this.httpHeadersRegistry = httpHeadersRegistry;
    }

    public void RegisterCallback(Action<HttpResponseWrapper<HttpContent>> callback)
    {
        lock (callbacks)
        {
            callbacks.Add(callback);
        }
    }

    public Task<HttpResponseWrapper<string>> GetStringAsync(string url, IDictionary<string, string> headers)
    {
        return SendAsync(new HttpRequestMessage(HttpMethod.Get, url), headers);
    }

    public Task<HttpResponseWrapper<string>> PostAsync(string url, HttpContentWrapper content, IDictionary<string, string> headers)
    {
        var request = new HttpRequestMessage(HttpMethod.Post, url)
        {
            Content = new StringContent(content.Content ?? string.Empty, content.Encoding, content.ContentType)
        };
        return SendAsync(request, headers);
    }

    public Task<HttpResponseWrapper<string>> HeadAsync(string url, IDictionary<string, string> headers)
    {
        return SendAsync(new HttpRequestMessage(HttpMethod.Head, url), headers);
    }

    private async Task<HttpResponseWrapper<string>> SendAsync(HttpRequestMessage request, IDictionary<string, string> headers)
    {
        // The request and its content are disposed once the call finishes, on success and on
        // failure.
        using (request)
        {
            // Registry headers go first, then the call's own. TryAddWithoutValidation appends, so
            // a name in both is sent with both values. A header that belongs on the content is not
            // added here.
            foreach (var header in httpHeadersRegistry.GetHeaders())
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }

            try
            {
                var client = httpClientFactory.CreateClient(HttpClientType.DEFAULT);
                using var response = await client.SendAsync(request);
                // The body is read for every status, so error replies keep their text.
                var content = await response.Content.ReadAsStringAsync();
                var wrapper = new HttpResponseWrapper<string>
                {
                    Content = content,
                    StatusCode = response.StatusCode,
                    StatusDescription = response.ReasonPhrase,
                    IsSuccessStatusCode = response.IsSuccessStatusCode,
                    Url = request.RequestUri?.ToString(),
                    Headers = response.Content.Headers,
                    ResponseHeaders = response.Headers
                };
                // Callbacks run before the caller gets the wrapper, and only for calls that got a
                // reply.
                NotifyCallbacks(response, wrapper);
                return wrapper;
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is InvalidOperationException)
            {
                // Only transport failures, timeouts and invalid requests become status 0; other
                // exceptions reach the caller.
                return new HttpResponseWrapper<string>
                {
                    Content = ex.Message,
                    StatusCode = 0,
                    StatusDescription = ex.Message,
                    IsSuccessStatusCode = false,
                    Url = request.RequestUri?.ToString()
                };
            }
        }
    }

    private void NotifyCallbacks(HttpResponseMessage response, HttpResponseWrapper<string> wrapper)
    {
        Action<HttpResponseWrapper<HttpContent>>[] registered;
        lock (callbacks)
        {
            // Callbacks run on a copy outside the lock, so a registration during notification does
            // not disturb the iteration.
            registered = callbacks.ToArray();
        }
        if (registered.Length == 0) return;

        // The response body has already been read, so callbacks get fresh content built from the
        // text; all callbacks share this one instance.
        var callbackResponse = new HttpResponseWrapper<HttpContent>
        {
            Content = new StringContent(wrapper.Content ?? string.Empty),
            StatusCode = wrapper.StatusCode,
            StatusDescription = wrapper.StatusDescription,
            IsSuccessStatusCode = wrapper.IsSuccessStatusCode,
            Url = wrapper.Url,
            Headers = response.Content.Headers,
            ResponseHeaders = response.Headers
        };
        foreach (var callback in registered)
        {
            callback(callbackResponse);
        }
    }
}
