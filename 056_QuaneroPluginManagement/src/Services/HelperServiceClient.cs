/*
 * Turns Akka.NET Ask calls to one supervisor actor into async methods that each return a typed
 * response message. Every method follows the same steps. It defaults the timeout to 10 seconds,
 * builds a request with an id and Asks the supervisor. It then logs the outcome and returns the
 * reply. The id is a fresh GUID string, except for slug reads, which pass in the caller's
 * correlation id. Any exception from the Ask, including a timeout, is caught and turned into a
 * failed response holding the exception message, so callers check Success rather than catching.
 * Calls share only the injected actor reference and logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;

namespace Quanero.PluginManagement.Services;

public class HelperServiceClient : IHelperServiceClient
{
    /// <summary>
    /// Every request goes to this one actor reference. The class never reaches the helper service
    /// by any other path.
    /// </summary>
    private readonly IActorRef _helperServiceBridgeSupervisor;
    private readonly ILoggingAdapter _logger;
    /// <summary>
    /// Fills the third constructor slot of most failure responses, which the slug read fills with
    /// the caller's correlation id instead.
    /// </summary>
    private const string Unknown = "unknown";

    public HelperServiceClient(IActorRef helperServiceBridgeSupervisor, ILoggingAdapter logger)
    {
        _helperServiceBridgeSupervisor = helperServiceBridgeSupervisor;
        _logger = logger;
    }

    /// <summary>
    /// Requests Adobe XMP data from the Helper Service
    /// </summary>
    public async Task<ReadAdobeDataResponse> RequestReadAdobeDataAsync(string filePath, TimeSpan? timeout = null)
    {
        // The ??= operator assigns only when the caller passed null, so timeout.Value below cannot
        // throw.
        timeout ??= TimeSpan.FromSeconds(10);
        _logger.Info("Requesting Adobe XMP data for file: {0}", filePath);

        var request = new ReadAdobeDataRequest(filePath, Guid.NewGuid().ToString());

        try
        {
            // Ask sends the request and awaits one reply. If no reply arrives within the timeout,
            // it throws, and the catch block below builds the failure response.
            var response = await _helperServiceBridgeSupervisor.Ask<ReadAdobeDataResponse>(request, timeout.Value);
            _logger.Info("Received Adobe XMP data response: Success={0}", response.Success);
            return response;
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Failed to request Adobe XMP data");
            // The failure reuses request.RequestId so the caller can still tie it to the request
            // it made. The second argument is null because there is no data.
            return new ReadAdobeDataResponse(
                false,
                null,
                Unknown,
                request.RequestId,
                $"Request failed: {ex.Message}"
            );
        }
    }

    /// <summary>
    /// Requests slug data from a document (with correlation ID)
    /// </summary>
    public async Task<FileSlugDataReadResponse> RequestFetchSlugDataAsync(string filePath, string correlationId, TimeSpan? timeout = null)
    {
        timeout ??= TimeSpan.FromSeconds(10);
        _logger.Info("Requesting slug data for document: {0}", filePath);

        var request = new FileSlugDataReadRequest(filePath, correlationId);
    
        try
        {
            var response = await _helperServiceBridgeSupervisor.Ask<FileSlugDataReadResponse>(request, timeout.Value);
            // A null correlation id is logged as N/A. It is still passed through as null into the
            // failure response below.
            _logger.Info("Received slug data response: Success={0}, CorrelationId: {CorrelationId}", response.Success, correlationId ?? "N/A");
            return response;
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Failed to request slug data, CorrelationId: {CorrelationId}", correlationId);
            // The caller's correlation id is echoed back in the failure, in the slot where the
            // other methods put Unknown.
            return new FileSlugDataReadResponse(
                false,
                null,
                correlationId,
                request.RequestId,
                $"Request failed: {ex.Message}"
            );
        }
    }

    /// <summary>
    /// Requests to write slug data to file 
    /// </summary>
    public async Task<WriteSlugDataResponse> RequestWriteSlugDataAsync(string filePath, string fontDataJson, TimeSpan? timeout = null)
    {
        timeout ??= TimeSpan.FromSeconds(10);
        _logger.Info("Requesting to write slug data to file: {0}", filePath);

        // The font data JSON is forwarded unchanged; this method neither parses nor checks it.
        var request = new WriteSlugDataRequest(filePath, fontDataJson, Guid.NewGuid().ToString());
    
        try
        {
            var response = await _helperServiceBridgeSupervisor.Ask<WriteSlugDataResponse>(request, timeout.Value);
            _logger.Info("Received write slug data response: Success={0}", response.Success);
            return response;
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Failed to write slug data");
            return new WriteSlugDataResponse(
                false,
                null,
                Unknown,
                request.RequestId,
                $"Request failed: {ex.Message}"
            );
        }
    }

    /// <summary>
    /// Requests binary data from the Helper Service
    /// </summary>
    public async Task<ReadBinaryDataResponse> RequestReadBinaryDataAsync(string filePath, TimeSpan? timeout = null)
    {
        timeout ??= TimeSpan.FromSeconds(10);
        _logger.Info("Requesting binary data for file: {0}", filePath);

        var request = new ReadBinaryDataRequest(filePath, Guid.NewGuid().ToString());

        try
        {
            var response = await _helperServiceBridgeSupervisor.Ask<ReadBinaryDataResponse>(request, timeout.Value);
            // FontNames can be null, as in the failure response below, so the logged count falls
            // back to 0.
            _logger.Info("Received binary data response: Success={0}, FontNames count={1}", 
                response.Success, response.FontNames?.Count ?? 0);
            return response;
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Failed to request binary data");
            // The cast gives the null a type, so the call binds to the constructor overload whose
            // second parameter takes a List<string>.
            return new ReadBinaryDataResponse(
                false,
                (List<string>)null,
                Unknown,
                request.RequestId,
                $"Request failed: {ex.Message}"
            );
        }
    }

    /// <summary>
    /// Requests the last error from the Helper Service
    /// </summary>
    public async Task<GetLastErrorResponse> RequestGetLastErrorAsync(TimeSpan? timeout = null)
    {
        timeout ??= TimeSpan.FromSeconds(10);
        _logger.Info("Requesting last error from Helper Service");

        // The last-error request carries only a generated id, because it targets no file.
        var request = new GetLastErrorRequest(Guid.NewGuid().ToString());

        try
        {
            var response = await _helperServiceBridgeSupervisor.Ask<GetLastErrorResponse>(request, timeout.Value);
            _logger.Info("Received last error response: Success={0}, ErrorCode={1}", 
                response.Success, response.ErrorCode);
            return response;
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Failed to request last error");
            // This response takes its arguments in a different order: the error message is third,
            // then Unknown, then the request id.
            return new GetLastErrorResponse(
                false,
                null,
                $"Request failed: {ex.Message}",
                Unknown,
                request.RequestId
            );
        }
    }

    /// <summary>
    /// Requests the document ID for a file from the Helper Service
    /// </summary>
    public async Task<FetchDocumentIdResponse> RequestFetchDocumentIdAsync(string filePath, TimeSpan? timeout = null)
    {
        timeout ??= TimeSpan.FromSeconds(10);
        _logger.Info("Requesting document ID for file: {0}", filePath);

        var request = new FetchDocumentIdRequest(filePath, Guid.NewGuid().ToString());

        try
        {
            var response = await _helperServiceBridgeSupervisor.Ask<FetchDocumentIdResponse>(request, timeout.Value);
            // On failure, DocumentId and DocumentProjectId may be null; the logger prints them as
            // empty.
            _logger.Info("Received fetch document ID response: Success={0}, DocumentId={1}, DocumentProjectId={2}", 
                response.Success, response.DocumentId, response.DocumentProjectId);
            return response;
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Failed to request document ID");
            // This response takes a sixth argument, which is left null here along with the second.
            return new FetchDocumentIdResponse(
                false,
                null,
                Unknown,
                request.RequestId,
                $"Request failed: {ex.Message}",
                null
            );
        }
    }
}
