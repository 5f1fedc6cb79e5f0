using System.Net.Http;
using Quanero.HttpClient.Contracts.DataModel;
using Quanero.HttpClient.Contracts.Interfaces;

namespace Quanero.HttpClient.Core;

/// <summary>
/// Delegating handler that observes HTTP responses and notifies the response observer.
/// This handler should be added to the HttpClient pipeline to enable response observation.
/// </summary>
public sealed class HttpResponseObservingDelegatingHandler : DelegatingHandler
{
    private readonly IHttpResponseObserver _httpResponseObserver;

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpResponseObservingDelegatingHandler"/> class.
    /// </summary>
    /// <param name="httpResponseObserver">The HTTP response observer to notify.</param>
    public HttpResponseObservingDelegatingHandler(IHttpResponseObserver httpResponseObserver)
    {
        _httpResponseObserver = httpResponseObserver;
    }

    /// <inheritdoc />
    protected override async Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request, 
        CancellationToken cancellationToken)
    {
        // Exceptions from inner handlers propagate without a notification, so observers see only
        // completed responses, of any status.
        var response = await base.SendAsync(request, cancellationToken);

        // Notify observers about the response
        _httpResponseObserver.RaiseOnHttpResponse(new HttpResponseWrapper<HttpContent>
        {
            Content = response.Content,
            StatusCode = response.StatusCode,
            StatusDescription = response.ReasonPhrase ?? string.Empty,
            Url = request.RequestUri?.ToString(),
            IsSuccessStatusCode = response.IsSuccessStatusCode,
            Headers = response.Content?.Headers,
            ResponseHeaders = response.Headers
        });

        // Observers get the same Content instance that is returned here, not a copy. Headers holds
        // the content headers and is null when Content is null.
        return response;
    }
}
