/*
 * Sends one batch of analytics events to an Adobe ingestion endpoint in a single HTTP POST. The
 * injected mapper turns each event into an Adobe payload, and the list is wrapped in a messages
 * envelope. The envelope is serialized with the shared Adobe JSON options and posted with
 * organization, dataset and optional flow headers taken from configuration. Transport, status and
 * mapping failures become a failed AnalyticsResult rather than an exception, so the calling
 * service can keep going with its other providers; an oversized batch instead throws.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Analytics.Contracts.Config;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Analytics.Contracts.Models;
using Quanero.Analytics.Core.Providers.Adobe.Models;

namespace Quanero.Analytics.Core.Providers.Adobe;

/// <summary>
/// Analytics provider for Adobe Analytics (Adobe Analytics Real-time Ingestion API).
/// Sends events to Adobe's AEP (Adobe Experience Platform) for processing.
/// Implements <see cref="IAnalyticsProvider"/> for provider-agnostic analytics tracking.
/// </summary>
public sealed class AdobeAnalyticsProvider : IAnalyticsProvider
{
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly AdobeAnalyticsOptions _options;
    private readonly IPayloadMapper<AdobePayload> _payloadMapper;
    private readonly ILogger<AdobeAnalyticsProvider> _logger;



    /// <summary>
    /// Initializes a new instance of the Adobe Analytics provider.
    /// </summary>
    /// <param name="httpClientFactory">Factory for creating HTTP clients for each analytics provider.</param>
    /// <param name="payloadMapper">Mapper for converting AnalyticsEvent to Adobe payload format.</param>
    /// <param name="options">Adobe Analytics configuration options.</param>
    /// <param name="logger">Logger instance.</param>
    public AdobeAnalyticsProvider(
        IHttpClientFactory httpClientFactory,
        IPayloadMapper<AdobePayload> payloadMapper,
        IOptions<AdobeAnalyticsOptions> options,
        ILogger<AdobeAnalyticsProvider> logger)
    {
        _httpClientFactory = httpClientFactory;
        _payloadMapper = payloadMapper;
        // Options are read once here, so this instance keeps the values it was constructed with.
        _options = options.Value;
        _logger = logger;
    }

    /// <inheritdoc/>
    public string ProviderName => "Adobe";

    /// <inheritdoc/>
    public bool IsEnabled => _options.IsEnabled;

    /// <inheritdoc/>
    public async Task<AnalyticsResult> SendEventsAsync(
        IEnumerable<AnalyticsEvent> events,
        CancellationToken cancellationToken = default)
    {
        var eventArray = events.ToArray();

        // An empty batch reports success without any network call.
        if (eventArray.Length == 0)
        {
            return new AnalyticsResult
            {
                Success = true,
                ProviderName = ProviderName
            };
        }

        // This check sits outside the try block, so exceeding MaxBatchSize surfaces as a faulted
        // task rather than a failed result; for example, 101 events against a limit of 100 throws.
        if (eventArray.Length > _options.MaxBatchSize)
        {
            throw new InvalidOperationException(
                $"Batch size {eventArray.Length} exceeds maximum allowed size {_options.MaxBatchSize}. ");
        }

        _logger.LogDebug("Sending {Count} events to Adobe Analytics in a batch", eventArray.Length);

        try
        {

            // Map all events
            var messages = eventArray.Select(_payloadMapper.MapEvent).ToList();

            // The envelope serializes as {"messages":[...]}, with one payload per input event in
            // input order.
            var request = new AdobeBatchRequest { Messages = messages };

            var json = JsonSerializer.Serialize(request, AdobeJsonSerializerOptions.Default);
            // The client is resolved by its configured name, so its base address, handlers and
            // timeouts come from that named registration.
            var httpClient = _httpClientFactory.CreateClient(_options.HttpClientName);

            using var requestMessage = new HttpRequestMessage(HttpMethod.Post, _options.RequestUrl)
            {
                Content = new StringContent(json, System.Text.Encoding.UTF8, "application/json")
            };

            // Add Adobe-specific headers
            requestMessage.Headers.TryAddWithoutValidation("x-gw-ims-org-id", _options.OrgId);
            // The org and dataset headers are added on every request, and the flow header is added
            // only when FlowId has non-whitespace text.
            requestMessage.Headers.TryAddWithoutValidation("datasetId", _options.DataSetId);

            if (!string.IsNullOrWhiteSpace(_options.FlowId))
            {
                requestMessage.Headers.TryAddWithoutValidation("flowId", _options.FlowId);
            }

            // The response is disposed by using and its body is never read; only the status code
            // is checked.
            using var response = await httpClient.SendAsync(requestMessage, cancellationToken);

            // A non-success status throws here, and the catch below turns it into a failed result.
            response.EnsureSuccessStatusCode();
            _logger.LogDebug("Successfully sent {Count} events to Adobe Analytics", eventArray.Length);
            return new AnalyticsResult
            {
                Success = true,
                ProviderName = ProviderName
            };
        }
        catch (Exception ex)
        {
            // Every exception, including cancellation through the token, is logged as a warning
            // and reported as a failed result that carries the exception and its message.
            _logger.LogWarning(ex, "Exception while sending batch to Adobe Analytics");
            return new AnalyticsResult
            {
                Success = false,
                ProviderName = ProviderName,
                Exception = ex,
                ErrorMessage = ex.Message
            };
        }
    }    
}
