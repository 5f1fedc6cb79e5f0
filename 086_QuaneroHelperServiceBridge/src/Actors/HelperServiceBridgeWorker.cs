using Akka.Actor;
using Akka.Event;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;
using Quanero.HelperServiceBridge.Contracts.Enums;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using System.Text.Json;

namespace Quanero.HelperServiceBridge.Actors;

/// <summary>
/// Worker actor responsible for sending messages to the Helper Service via ZeroMQ.
/// Handles XMP data, slug data, binary data, write slug data, get last error, and fetch document ID requests.
/// </summary>
public class HelperServiceBridgeWorker : ReceiveActor
{
    #region Private Fields

    private readonly IZeroMqClient _zeroMqClient;
    /// <summary>
    /// A field initializer can use Context because it runs during actor construction, when the
    /// actor context is available.
    /// </summary>
    private readonly ILoggingAdapter _logger = Context.GetLogger();

    /// <summary>
    /// Every event from this worker is sent to this one target name.
    /// </summary>
    private const string HelperServiceTarget = "MT_BG_HELPER_SERVICE";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="HelperServiceBridgeWorker"/> class.
    /// </summary>
    /// <param name="zeroMqClient">The ZeroMQ client for sending messages to Helper Service.</param>
    public HelperServiceBridgeWorker(IZeroMqClient zeroMqClient)
    {
        _zeroMqClient = zeroMqClient ?? throw new ArgumentNullException(nameof(zeroMqClient));

        // Register message handlers
        Receive<SendHelperServiceXmpRequest>(HandleSendXmpRequest);
        // Each request type maps to one handler. A request type with no handler here gets no reply
        // from this actor.
        Receive<SendHelperServiceSlugRequest>(HandleSendSlugRequest);
        Receive<WriteSlugDataRequest>(HandleSendWriteSlugRequest);
        Receive<SendHelperServiceBinaryRequest>(HandleSendBinaryRequest);
        Receive<GetLastErrorRequest>(HandleSendGetLastErrorRequest);
        Receive<FetchDocumentIdRequest>(HandleSendFetchDocumentIdRequest);

        _logger.Info("HelperServiceBridgeWorker created");
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Handles SendHelperServiceXmpRequest - sends XMP data to Helper Service via ZeroMQ.
    /// </summary>
    private void HandleSendXmpRequest(SendHelperServiceXmpRequest request)
    {
        try
        {
            _logger.Info("HelperServiceBridgeWorker RECEIVED SendHelperServiceXmpRequest: RequestId={0}, FilePath={1}",
                request.RequestId, request.FilePath);

            // Format data for the event
            var data = new { Data = new { FilePath = request.FilePath } };
            var eventName = HelperServiceEvent.GetXmpData.ToEventName();

            // Send event with JSON payload
            var success = _zeroMqClient.SendEvent(HelperServiceTarget, eventName, JsonSerializer.Serialize(data), Guid.NewGuid().ToString());

            HandleHelperServiceSendResult(success, "XMP data");
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error sending XMP data request to Helper Service");
            // Each handler replies exactly once, either through HandleHelperServiceSendResult or
            // here. An exception from serializing or sending becomes a failure reply with the
            // exception's message, so the sender is never left waiting.
            Sender.Tell(new SendMessageResponse(Success: false, ErrorMessage: ex.Message));
        }
    }

    /// <summary>
    /// Handles SendHelperServiceSlugRequest - sends slug data to Helper Service via ZeroMQ.
    /// </summary>
    private void HandleSendSlugRequest(SendHelperServiceSlugRequest request)
    {
        try
        {
            _logger.Info("HelperServiceBridgeWorker RECEIVED SendHelperServiceSlugRequest: RequestId={0}, FilePath={1}",
                request.RequestId, request.FilePath);

            // Format data for the event
            var data = new { Data = new { FilePath = request.FilePath } };
            var eventName = HelperServiceEvent.GetSlugData.ToEventName();

            // Send event with JSON payload
            var success = _zeroMqClient.SendEvent(HelperServiceTarget, eventName, JsonSerializer.Serialize(data), request.RequestId);

            HandleHelperServiceSendResult(success, "slug data");
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error sending slug data request to Helper Service");
            Sender.Tell(new SendMessageResponse(Success: false, ErrorMessage: ex.Message));
        }
    }

    /// <summary>
    /// Handles WriteSlugDataRequest - writes slug data to file via Helper Service.
    /// </summary>
    private void HandleSendWriteSlugRequest(WriteSlugDataRequest request)
    {
        try
        {
            _logger.Info("HelperServiceBridgeWorker RECEIVED WriteSlugDataRequest: RequestId={0}, FilePath={1}",
                request.RequestId, request.FilePath);

            // Format data for the event
            var data = new { Data = new { SlugFilePath = request.FilePath, FontData = request.FontDataJson } };
            var eventName = HelperServiceEvent.WriteSlugData.ToEventName();

            // Send event with JSON payload
            var success = _zeroMqClient.SendEvent(HelperServiceTarget, eventName, JsonSerializer.Serialize(data), Guid.NewGuid().ToString());

            HandleHelperServiceSendResult(success, "write slug data");
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error sending write slug data request to Helper Service");
            Sender.Tell(new SendMessageResponse(Success: false, ErrorMessage: ex.Message));
        }
    }

    /// <summary>
    /// Handles SendHelperServiceBinaryRequest - sends binary data to Helper Service via ZeroMQ.
    /// </summary>
    private void HandleSendBinaryRequest(SendHelperServiceBinaryRequest request)
    {
        try
        {
            _logger.Info("HelperServiceBridgeWorker RECEIVED SendHelperServiceBinaryRequest: RequestId={0}, FilePath={1}",
                request.RequestId, request.FilePath);

            // Format data for the event
            var data = new { Data = new { FilePath = request.FilePath } };
            var eventName = HelperServiceEvent.GetBinaryData.ToEventName();

            // Send event with JSON payload
            var success = _zeroMqClient.SendEvent(HelperServiceTarget, eventName, JsonSerializer.Serialize(data), Guid.NewGuid().ToString());

            HandleHelperServiceSendResult(success, "binary data");
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error sending binary data request to Helper Service");
            Sender.Tell(new SendMessageResponse(Success: false, ErrorMessage: ex.Message));
        }
    }

    /// <summary>
    /// Handles GetLastErrorRequest - gets last error from Helper Service via ZeroMQ.
    /// </summary>
    private void HandleSendGetLastErrorRequest(GetLastErrorRequest request)
    {
        try
        {
            _logger.Info("HelperServiceBridgeWorker RECEIVED GetLastErrorRequest: RequestId={0}", request.RequestId);

            // Format data for the event
            var data = new { Data = new { } };
            var eventName = HelperServiceEvent.GetLastError.ToEventName();

            // Send event with JSON payload
            var success = _zeroMqClient.SendEvent(HelperServiceTarget, eventName, JsonSerializer.Serialize(data), Guid.NewGuid().ToString());

            HandleHelperServiceSendResult(success, "get last error");
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error sending get last error request to Helper Service");
            Sender.Tell(new SendMessageResponse(Success: false, ErrorMessage: ex.Message));
        }
    }

    /// <summary>
    /// Handles FetchDocumentIdRequest - sends fetch document ID request to Helper Service via ZeroMQ.
    /// </summary>
    private void HandleSendFetchDocumentIdRequest(FetchDocumentIdRequest request)
    {
        try
        {
            _logger.Info("HelperServiceBridgeWorker RECEIVED FetchDocumentIdRequest: RequestId={0}, FilePath={1}",
                request.RequestId, request.FilePath);

            // Format data for the event
            var data = new { Data = new { FilePath = request.FilePath } };
            var eventName = HelperServiceEvent.FetchDocumentId.ToEventName();

            // Send event with JSON payload
            var success = _zeroMqClient.SendEvent(HelperServiceTarget, eventName, JsonSerializer.Serialize(data), Guid.NewGuid().ToString());

            HandleHelperServiceSendResult(success, "fetch document ID");
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error sending fetch document ID request to Helper Service");
            Sender.Tell(new SendMessageResponse(Success: false, ErrorMessage: ex.Message));
        }
    }

    /// <summary>
    /// Handles result from ZeroMQ send operation and responds to sender accordingly.
    /// </summary>
    private void HandleHelperServiceSendResult(bool success, string operationName, string? errorMessage = null)
    {
        // Sender is read here, not passed in, so this must stay a synchronous call inside the
        // handler. After an await or in a continuation, Sender would no longer refer to the actor
        // that sent this message.
        if (success)
        {
            _logger.Info("Successfully sent {0} request to Helper Service", operationName);
            Sender.Tell(new SendMessageResponse(true));
        }
        else
        {
            // No handler passes errorMessage, so the text always comes from the client's
            // LastError, read straight after the send that failed.
            _logger.Warning("Failed to send {0} request to Helper Service: {1}", operationName, errorMessage ?? _zeroMqClient.LastError);
            Sender.Tell(new SendMessageResponse(false, errorMessage ?? _zeroMqClient.LastError));
        }
    }

    #endregion
}
