// Replaces the unserved package PubnubApi: the pluggable HTTP transport (IHttpClientService,
// its default HttpClientService, TransportRequest and TransportResponse).
using System.Net;
using System.Text;

namespace PubnubApi;

public class TransportRequest
{
    /// <summary>HTTP method name: GET, POST, PUT, DELETE or PATCH.</summary>
    public string RequestType { get; set; } = "GET";
    public string RequestUrl { get; set; } = string.Empty;
    public Dictionary<string, string> Headers { get; set; } = [];
    /// <summary>JSON body, sent as application/json when not null.</summary>
    public string? BodyContentString { get; set; }
    /// <summary>Zero or less means no timeout.</summary>
    public TimeSpan Timeout { get; set; }
    public CancellationToken CancellationToken { get; set; }
}

public class TransportResponse
{
    public string RequestUrl { get; set; } = string.Empty;
    /// <summary>0 when no HTTP answer arrived.</summary>
    public int StatusCode { get; set; }
    public byte[] Content { get; set; } = [];
    public Dictionary<string, IEnumerable<string>> Headers { get; set; } = [];
    /// <summary>The transport failure, when no HTTP answer arrived.</summary>
    public Exception? Error { get; set; }
    public bool IsTimeOut { get; set; }
    /// <summary>True when the request's own CancellationToken stopped it.</summary>
    public bool IsCancelled { get; set; }
}

public interface IHttpClientService
{
    void SetLogger(PubnubLogModule? logger);
    Task<TransportResponse?>? GetRequest(TransportRequest transportRequest);
    Task<TransportResponse?>? PostRequest(TransportRequest transportRequest);
    Task<TransportResponse?>? PutRequest(TransportRequest transportRequest);
    Task<TransportResponse?>? DeleteRequest(TransportRequest transportRequest);
    Task<TransportResponse?>? PatchRequest(TransportRequest transportRequest);
}

/// <summary>
/// Sends transport requests with one HttpClient. Failures never throw: they come back as a
/// TransportResponse whose Error is set.
/// </summary>
public class HttpClientService : IHttpClientService
{
    private readonly HttpClient _httpClient;
    private PubnubLogModule? _logger;

    public HttpClientService(IWebProxy? proxy = null)
    {
        var handler = new HttpClientHandler
        {
            Proxy = proxy,
            UseProxy = proxy is not null
        };
        _httpClient = new HttpClient(handler) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
    }

    public void SetLogger(PubnubLogModule? logger) => _logger = logger;

    public Task<TransportResponse?>? GetRequest(TransportRequest transportRequest) =>
        SendAsync(HttpMethod.Get, transportRequest);

    public Task<TransportResponse?>? PostRequest(TransportRequest transportRequest) =>
        SendAsync(HttpMethod.Post, transportRequest);

    public Task<TransportResponse?>? PutRequest(TransportRequest transportRequest) =>
        SendAsync(HttpMethod.Put, transportRequest);

    public Task<TransportResponse?>? DeleteRequest(TransportRequest transportRequest) =>
        SendAsync(HttpMethod.Delete, transportRequest);

    public Task<TransportResponse?>? PatchRequest(TransportRequest transportRequest) =>
        SendAsync(HttpMethod.Patch, transportRequest);

    private async Task<TransportResponse?> SendAsync(HttpMethod method, TransportRequest request)
    {
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(request.CancellationToken);
        if (request.Timeout > TimeSpan.Zero)
        {
            cts.CancelAfter(request.Timeout);
        }

        try
        {
            using var message = new HttpRequestMessage(method, request.RequestUrl);
            foreach (KeyValuePair<string, string> header in request.Headers)
            {
                message.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            if (request.BodyContentString is not null)
            {
                message.Content = new StringContent(request.BodyContentString, Encoding.UTF8, "application/json");
            }

            _logger?.Debug($"HttpClientService {method} {request.RequestUrl}");
            using HttpResponseMessage response = await _httpClient.SendAsync(message, cts.Token);
            byte[] content = await response.Content.ReadAsByteArrayAsync(cts.Token);
            _logger?.Debug($"HttpClientService {method} {request.RequestUrl} -> {(int)response.StatusCode}");

            return new TransportResponse
            {
                RequestUrl = request.RequestUrl,
                StatusCode = (int)response.StatusCode,
                Content = content,
                Headers = response.Headers.Concat(response.Content.Headers)
                    .ToDictionary(h => h.Key, h => h.Value)
            };
        }
        catch (Exception ex)
        {
            bool cancelled = request.CancellationToken.IsCancellationRequested;
            if (!cancelled)
            {
                _logger?.Debug($"HttpClientService {method} {request.RequestUrl} failed: {ex.Message}");
            }

            return new TransportResponse
            {
                RequestUrl = request.RequestUrl,
                Error = ex,
                IsCancelled = cancelled,
                IsTimeOut = !cancelled && ex is OperationCanceledException
            };
        }
    }
}
