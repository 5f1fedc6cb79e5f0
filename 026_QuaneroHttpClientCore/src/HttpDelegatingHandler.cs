/*
 * Adds headers and a correlation ID to each outgoing request, logs the request and its response,
 * and reports every outcome to the response observer, success or exception. Header values come
 * from the headers provider and the correlation ID from HttpHeaderHelper. A 407 status, whether on
 * a response or carried by an HttpRequestException, also raises the observer's proxy-auth event
 * via the proxy auth helper. Exceptions are reported and then rethrown unchanged.
 */
using System.Net;
using Microsoft.Extensions.Logging;
using Quanero.HttpClient.Contracts.Enums;
using Quanero.HttpClient.Contracts.Interfaces;
using Quanero.HttpClient.Core.Helper;

namespace Quanero.HttpClient.Core;

public class HttpDelegatingHandler : DelegatingHandler
{
    private readonly IRequestsHeadersProvider _httpHeadersRegistry;
    private readonly IProxyAuthHelper _proxyAuthHelper;
    private readonly IHttpResponseObserver _httpResponseObserver;
    private readonly ILogger<HttpDelegatingHandler> _logger;

    public HttpDelegatingHandler(IRequestsHeadersProvider httpHeadersRegistry,
        IProxyAuthHelper proxyAuthHelper,
        IHttpResponseObserver httpResponseObserver,
        ILogger<HttpDelegatingHandler> logger)
    {
        _httpHeadersRegistry = httpHeadersRegistry;
        _proxyAuthHelper = proxyAuthHelper;
        _httpResponseObserver = httpResponseObserver;
        _logger = logger;
    }

    protected override async Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        try
        {
            // Add all custom headers to the request using registry priority
            var headers = await _httpHeadersRegistry.GetHeadersAsync(request, HeaderMergeStrategy.Overwrite).ConfigureAwait(false);

            // Headers already on the request win over provider values, because a key already
            // present is skipped. With Overwrite, direct headers still beat providers, and among
            // providers the last one to supply a key wins.
            foreach (var key in headers.Keys.Where(x => !request.Headers.Contains(x)))
                request.Headers.Add(key, headers[key]);

            // This runs after the custom headers are copied. A provider that supplies
            // x-correlation-id is therefore reused, not replaced.
            var correlationId = HttpHeaderHelper.AddCorrelationIdHeaderIfNotExists(request.Headers);

            // A request with no URI is logged and wrapped with an empty string instead of null.
            var url = request.RequestUri?.ToString() ?? "";
            _logger.LogDebug("[HttpHeaderHandler:SendAsync] Sending request to {Uri}, and {Method} with correlation id {CorrelationId}", url, request.Method, correlationId);
            // Everything above runs before the inner handler sends the request. Everything below
            // runs only if the send returns a response rather than throwing.
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            var statusCode = (int)response.StatusCode;
            _logger.LogDebug("[SystemNetHttpClient:SendAsync] Received response from {Uri} with status code {StatusCode}, CorrelationId: {CorrelationId}", url, statusCode, correlationId);

            // Handle proxy authentication required errors
            HandleHttpStatusCode(response.StatusCode, request, response);

            // Generate and notify response observer
            var wrappedResponse = HttpResponseWrapperHelper.GenerateHttpResponseWrapper(url, response);
            _httpResponseObserver.RaiseOnHttpResponse(wrappedResponse);

            return response;
        }
        catch (Exception ex)
        {
            // Handle the status code carried by an HttpRequestException
            if (ex is HttpRequestException httpEx)
            {
                // When the exception has no status code, 500 is used. That value never matches the
                // 407 check, so no proxy event is raised. No response exists here, so the
                // Proxy-Authenticate details come out empty or Unknown.
                HandleHttpStatusCode(httpEx.StatusCode.GetValueOrDefault(HttpStatusCode.InternalServerError), request);
            }

            // The wrapper carries a null response plus the exception, so observers can tell a
            // failure from a reply.
            var wrappedResponse = HttpResponseWrapperHelper.GenerateHttpResponseWrapper(request.RequestUri?.ToString() ?? "", null, ex);
            _httpResponseObserver.RaiseOnHttpResponse(wrappedResponse);

            // Re-throw the exception to maintain original HttpClientHandler behavior
            throw;
        }
    }

    /// <summary>
    /// Handles HTTP status codes that require special processing.
    /// </summary>
    /// <param name="httpStatusCode">The HTTP status code</param>
    /// <param name="request">The HTTP request message</param>
    /// <param name="response">The HTTP response message (if available)</param>
    private void HandleHttpStatusCode(HttpStatusCode httpStatusCode, HttpRequestMessage request, HttpResponseMessage? response = null)
    {
        // Handle proxy authentication required errors
        if (httpStatusCode == HttpStatusCode.ProxyAuthenticationRequired)
        {
            var proxyInfo = _proxyAuthHelper.ExtractProxyAuthDetails(request, response);
            // A null result means the helper could not build the details, and no event is raised.
            if (proxyInfo != null)
            {
                _httpResponseObserver.RaiseProxyAuthRequired(proxyInfo);
            }
        }
    }
}
