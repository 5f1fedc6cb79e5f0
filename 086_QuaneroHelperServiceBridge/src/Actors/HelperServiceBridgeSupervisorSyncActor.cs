using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Dispatch;
using Akka.Event;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.EventMessages;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;
using Quanero.HelperServiceBridge.Contracts.Enums;
using Quanero.Shareable.Actors.Factories;
using Quanero.Shareable.Contracts.Messages;
using UnSubscribeMessage = Quanero.Shareable.Contracts.Messages.UnSubscribeMessage;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;

namespace Quanero.HelperServiceBridge.Actors;

/// <summary>
/// Supervisor Sync Actor for Helper Service Bridge that handles Helper Service responses.
/// Uses Become pattern with Stash for request/response handling.
/// </summary>
public class HelperServiceBridgeSupervisorSyncActor : ReceiveActor, IWithUnboundedStash
{
    private readonly ILoggingAdapter _logger = Logging.GetLogger(Context);
    /// <summary>
    /// This is the requester of the one request currently sent to the service. Every request
    /// handler sets it on entry, and it is cleared once a reply, an error response, a parse
    /// failure or the response timeout ends that request. Busy stashes new requests, so only one
    /// is pending at a time.
    /// </summary>
    private IActorRef? _savedSender;

    /// <summary>The pending response timeout, scheduled on entering Busy and cancelled in Idle.</summary>
    private ICancelable? _responseTimeout;

    private readonly IActorRef _zeroMqSupervisor;
    private readonly IActorRef _helperServiceBridgeWorker;
    private readonly IActorMessageFactory _messageFactory;

    public IStash? Stash { get; set; }

    /// <summary>JSON property name for message field.</summary>
    private const string MessagePropertyName = "message";

    /// <summary>Unknown correlation ID used as default.</summary>
    private const string UnknownCorrelationId = "unknown";

    /// <summary>Error message when communication with Helper Service fails.</summary>
    private const string FailedToSendRequestToHelperService = "Failed to send request to Helper Service";

    /// <summary>Error message when file path is not provided.</summary>
    private const string NoFilePathProvided = "No file path provided";

    /// <summary>
    /// How long Busy waits for the service's response: the longest Ask timeout the callers use
    /// (30 seconds, for fetching and writing slug data), so no request is failed while its caller
    /// still waits.
    /// </summary>
    private static readonly TimeSpan HelperServiceResponseTimeout = TimeSpan.FromSeconds(30);

    /// <summary>Sent to self when the service has not answered the request of Requester in time.</summary>
    private sealed record HelperServiceResponseTimedOut(IActorRef? Requester);

    /// <summary>
    /// Initializes a new instance of the <see cref="HelperServiceBridgeSupervisorSyncActor"/> class.
    /// </summary>
    /// <param name="zeroMqSupervisor">The ZeroMQ supervisor actor reference.</param>
    /// <param name="helperServiceBridgeWorker">The Helper Service Bridge worker actor reference.</param>
    /// <param name="messageFactory">The message factory instance.</param>
    public HelperServiceBridgeSupervisorSyncActor(
        IActorRef zeroMqSupervisor,
        IActorRef helperServiceBridgeWorker,
        IActorMessageFactory messageFactory)
    {
        _zeroMqSupervisor = zeroMqSupervisor ?? throw new ArgumentNullException(nameof(zeroMqSupervisor));
        _helperServiceBridgeWorker = helperServiceBridgeWorker ?? throw new ArgumentNullException(nameof(helperServiceBridgeWorker));
        _messageFactory = messageFactory ?? throw new ArgumentNullException(nameof(messageFactory));

        // Subscribe to HelperService events
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage(HelperServiceEvent.HelperServiceReadAdobeDataResponse.ToEventName(), Self));
        // These six event names must match the cases in ParseHelperServiceResponse and the
        // unsubscribes in PostStop. A subscribed name without a parser case throws when its
        // response arrives.
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage(HelperServiceEvent.HelperServiceFetchSlugDataResponse.ToEventName(), Self));
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage(HelperServiceEvent.HelperServiceWriteSlugDataResponse.ToEventName(), Self));
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage(HelperServiceEvent.HelperServiceReadBinaryDataResponse.ToEventName(), Self));
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage(HelperServiceEvent.HelperServiceGetLastErrorResponse.ToEventName(), Self));
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage(HelperServiceEvent.HelperServiceFetchDocumentIdResponse.ToEventName(), Self));

        // Start in Idle state
        Become(Idle);
        _logger.Info("HelperServiceBridgeSupervisorSyncActor initialized - Idle state");
    }

    /// <summary>
    /// Idle state - ready to receive and process requests.
    /// </summary>
    private void Idle()
    {
        // ReceiveAsync handlers run with the mailbox suspended until the returned task completes.
        // No other message, including a stashed request or a service response, is processed during
        // the up-to-five-second Ask below. A Become made after the await therefore takes effect
        // before the next message is handled.
        ReceiveAsync<ReadAdobeDataRequest>(HandleReadAdobeDataRequest);
        ReceiveAsync<FileSlugDataReadRequest>(HandleSlugDataRequest);
        ReceiveAsync<WriteSlugDataRequest>(HandleWriteSlugDataRequest);
        ReceiveAsync<ReadBinaryDataRequest>(HandleReadBinaryDataRequest);
        ReceiveAsync<GetLastErrorRequest>(HandleGetLastErrorRequest);
        ReceiveAsync<FetchDocumentIdRequest>(HandleFetchDocumentIdRequest);

        // Become runs this method again on each switch to register handlers, so this line logs on
        // every return to Idle and cancels the response timeout of the request just ended. Idle has
        // no handler for service responses or timeouts, so one arriving now is unhandled.
        _responseTimeout?.Cancel();
        _logger.Debug("HelperServiceBridgeSupervisorSyncActor in Idle state");
    }

    /// <summary>
    /// Busy state - waiting for Helper Service response, stashing new requests.
    /// </summary>
    private void Busy()
    {
        // Become runs this method once per request sent, so each pending request gets its own timeout.
        _responseTimeout = Context.System.Scheduler.ScheduleTellOnceCancelable(
            HelperServiceResponseTimeout, Self, new HelperServiceResponseTimedOut(_savedSender), Self);

        // Handle response from Helper Service
        Receive<Quanero.Shareable.Contracts.Messages.ForwardMessage<ZeroMqMessageReceived>>(HandleHelperServiceResponse);

        // Without a response in time, the requester's Ask fails, which the callers turn into a
        // response with Success false, and queued requests are released. A timeout left over from
        // an earlier request names another requester and is stashed like any other message.
        Receive<HelperServiceResponseTimedOut>(timedOut => timedOut.Requester == _savedSender, _ =>
        {
            _logger.Warning("No Helper Service response within {0} - returning to Idle state", HelperServiceResponseTimeout);
            _savedSender?.Tell(new Status.Failure(new TimeoutException($"No Helper Service response within {HelperServiceResponseTimeout}")));
            _savedSender = null;
            Become(Idle);
            Stash?.UnstashAll();
        });
       
        // Stash all other messages
        ReceiveAny(msg =>
        {
            // Every message that is not a service response or this request's timeout is kept for
            // later, including further requests of any type. The first response on any subscribed
            // topic, or the response timeout, ends the wait; a response's request ID is not
            // compared with the pending request.
            _logger.Debug("Busy - stashing message: {0}", msg.GetType().Name);
            // UnstashAll puts these messages back in front of the mailbox, in their original
            // order, when the actor returns to Idle.
            Stash?.Stash();

        });

        _logger.Debug("HelperServiceBridgeSupervisorSyncActor in Busy state");
    }

    /// <summary>
    /// Handles read adobe data request and transitions to Busy state.
    /// </summary>
    private async Task HandleReadAdobeDataRequest(ReadAdobeDataRequest request)
    {
        // The requester is kept in a field because the service reply arrives as a separate, later
        // message whose Sender is not the requester.
        _savedSender = Sender;

        // An empty path is answered at once; nothing is sent and the actor stays Idle.
        if (string.IsNullOrEmpty(request.FilePath))
        {
            _logger.Warning("Adobe data request missing file path (RequestId: {0})", request.RequestId);
            var warningResponse = new ReadAdobeDataResponse(
                false,
                null,
                UnknownCorrelationId,
                request.RequestId,
                NoFilePathProvided);
            _savedSender?.Tell(warningResponse);
            _savedSender = null;
            return;
        }

        var requestMessage = new SendHelperServiceXmpRequest(request.FilePath, request.RequestId);
        // If the worker does not answer within five seconds, the send counts as failed: the caller
        // is answered with an error response and the actor does not enter Busy.
        var sendResponse = await AskWorker(requestMessage);

        if (sendResponse?.Success == true)
        {
            _logger.Info("Adobe data request sent (RequestId: {0}) - waiting for response", request.RequestId);
            // Busy is entered only after the worker confirms the send. On a failed send the actor
            // stays Idle and answers at once.
            Become(Busy);
        }
        else
        {
            _logger.Warning("Failed to send Adobe data request (RequestId: {0}): {1}",
                request.RequestId, sendResponse?.ErrorMessage);
            
            var errorResponse = new ReadAdobeDataResponse(
                false,
                null,
                UnknownCorrelationId,
                request.RequestId,
                sendResponse?.ErrorMessage ?? FailedToSendRequestToHelperService);
            
            _savedSender?.Tell(errorResponse);
            _savedSender = null;
        }
    }

    /// <summary>
    /// Handles slug data request and transitions to Busy state.
    /// </summary>
    private async Task HandleSlugDataRequest(FileSlugDataReadRequest request)
    {
        _savedSender = Sender;

        if (string.IsNullOrEmpty(request.DocumentPath))
        {
            _logger.Warning("Slug data request missing document path (RequestId: {0})", request.RequestId);
            // This response echoes the request's CorrelationId, while the other request types
            // answer with "unknown".
            var warningResponse = new FileSlugDataReadResponse(
                false,
                null,
                request.CorrelationId,
                request.RequestId,
                "No document path provided");
            _savedSender?.Tell(warningResponse);
            _savedSender = null;
            return;
        }

        // Include RequestId in the message for tracking
        var requestMessage = new SendHelperServiceSlugRequest(request.DocumentPath, request.RequestId);
        var sendResponse = await AskWorker(requestMessage);

        if (sendResponse?.Success == true)
        {
            _logger.Info("Slug data request sent (RequestId: {0}) - waiting for response", request.RequestId);
            Become(Busy);
        }
        else
        {
            _logger.Warning("Failed to send slug data request (RequestId: {0}): {1}",
                request.RequestId, sendResponse?.ErrorMessage);
            
            var errorResponse = new FileSlugDataReadResponse(
                false,
                null,
                request.CorrelationId,
                request.RequestId,
                sendResponse?.ErrorMessage ?? FailedToSendRequestToHelperService);
            
            _savedSender?.Tell(errorResponse);
            _savedSender = null;
        }
    }

    /// <summary>
    /// Handles write slug data request and transitions to Busy state.
    /// </summary>
    private async Task HandleWriteSlugDataRequest(WriteSlugDataRequest request)
    {
        _savedSender = Sender;

        if (string.IsNullOrEmpty(request.FilePath))
        {
            _logger.Warning("Write slug data request missing file path (RequestId: {0})", request.RequestId);
            var warningResponse = new WriteSlugDataResponse(
                false,
                null,
                UnknownCorrelationId,
                request.RequestId,
                NoFilePathProvided);
            _savedSender?.Tell(warningResponse);
            _savedSender = null;
            return;
        }

        // The request message itself goes to the worker, whereas the read requests are wrapped in
        // a Send message first.
        var sendResponse = await AskWorker(request);

        if (sendResponse?.Success == true)
        {
            _logger.Info("Write slug data request sent (RequestId: {0}) - waiting for response", request.RequestId);
            Become(Busy);
        }
        else
        {
            _logger.Warning("Failed to send write slug data request (RequestId: {0}): {1}",
                request.RequestId, sendResponse?.ErrorMessage);
            
            var errorResponse = new WriteSlugDataResponse(
                false,
                null,
                UnknownCorrelationId,
                request.RequestId,
                sendResponse?.ErrorMessage ?? FailedToSendRequestToHelperService);
            
            _savedSender?.Tell(errorResponse);
            _savedSender = null;
        }
    }

    /// <summary>
    /// Handles read binary data request and transitions to Busy state.
    /// </summary>
    private async Task HandleReadBinaryDataRequest(ReadBinaryDataRequest request)
    {
        _savedSender = Sender;

        if (string.IsNullOrEmpty(request.FilePath))
        {
            _logger.Warning("Binary data request missing file path (RequestId: {0})", request.RequestId);
            var warningResponse = new ReadBinaryDataResponse(
                false,
                null,
                UnknownCorrelationId,
                request.RequestId,
                NoFilePathProvided);
            _savedSender?.Tell(warningResponse);
            _savedSender = null;
            return;
        }

        var requestMessage = new SendHelperServiceBinaryRequest(request.FilePath, request.RequestId);
        var sendResponse = await AskWorker(requestMessage);

        if (sendResponse?.Success == true)
        {
            _logger.Info("Binary data request sent (RequestId: {0}) - waiting for response", request.RequestId);
            Become(Busy);
        }
        else
        {
            _logger.Warning("Failed to send binary data request (RequestId: {0}): {1}",
                request.RequestId, sendResponse?.ErrorMessage);
            
            var errorResponse = new ReadBinaryDataResponse(
                false,
                null,
                UnknownCorrelationId,
                request.RequestId,
                sendResponse?.ErrorMessage ?? FailedToSendRequestToHelperService);
            
            _savedSender?.Tell(errorResponse);
            _savedSender = null;
        }
    }

    /// <summary>
    /// Handles get last error request and transitions to Busy state.
    /// </summary>
    private async Task HandleGetLastErrorRequest(GetLastErrorRequest request)
    {
        _savedSender = Sender;

        // No input is checked, so every get-last-error request is sent.
        var sendResponse = await AskWorker(request);

        if (sendResponse?.Success == true)
        {
            _logger.Info("Get last error request sent (RequestId: {0}) - waiting for response", request.RequestId);
            Become(Busy);
        }
        else
        {
            _logger.Warning("Failed to send get last error request (RequestId: {0}): {1}",
                request.RequestId, sendResponse?.ErrorMessage);
            
            // Argument order differs from the other responses: the error text comes third, before
            // the correlation and request IDs.
            var errorResponse = new GetLastErrorResponse(
                false,
                null,
                sendResponse?.ErrorMessage ?? FailedToSendRequestToHelperService,
                UnknownCorrelationId,
                request.RequestId);
            
            _savedSender?.Tell(errorResponse);
            _savedSender = null;
        }
    }

    /// <summary>
    /// Handles fetch document ID request and transitions to Busy state.
    /// </summary>
    private async Task HandleFetchDocumentIdRequest(FetchDocumentIdRequest request)
    {
        _savedSender = Sender;

        if (string.IsNullOrEmpty(request.FilePath))
        {
            _logger.Warning("Fetch document ID request missing file path (RequestId: {0})", request.RequestId);
            var warningResponse = new FetchDocumentIdResponse(
                false,
                null,
                UnknownCorrelationId,
                request.RequestId,
                NoFilePathProvided,
                null);
            _savedSender?.Tell(warningResponse);
            _savedSender = null;
            return;
        }

        var sendResponse = await AskWorker(request);

        if (sendResponse?.Success == true)
        {
            _logger.Info("Fetch document ID request sent (RequestId: {0}) - waiting for response", request.RequestId);
            Become(Busy);
        }
        else
        {
            _logger.Warning("Failed to send fetch document ID request (RequestId: {0}): {1}",
                request.RequestId, sendResponse?.ErrorMessage);
            
            // The final null is the document project ID.
            var errorResponse = new FetchDocumentIdResponse(
                false,
                null,
                UnknownCorrelationId,
                request.RequestId,
                sendResponse?.ErrorMessage ?? FailedToSendRequestToHelperService,
                null);
            
            _savedSender?.Tell(errorResponse);
            _savedSender = null;
        }
    }

    /// <summary>
    /// Asks the worker to send a message; returns null when the worker does not answer in time.
    /// </summary>
    private async Task<SendMessageResponse?> AskWorker(object message)
    {
        try
        {
            return await _helperServiceBridgeWorker.Ask<SendMessageResponse>(message, TimeSpan.FromSeconds(5));
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "Worker did not confirm the send");
            return null;
        }
    }

    /// <summary>
    /// Handles response from Helper Service, forwards to saved sender.
    /// </summary>
    private void HandleHelperServiceResponse(Quanero.Shareable.Contracts.Messages.ForwardMessage<ZeroMqMessageReceived> msg)
    {
        try
        {
            // Parse response based on the topic the event was received from
            var responseMessage = ParseHelperServiceResponse(msg.MessageType, msg.Message);
            
            // The reply goes to the requester saved when the request was sent, not to the Sender
            // of this message.
            _savedSender?.Tell(responseMessage);
            _savedSender = null;

            _logger.Info("Helper Service operation completed - returning to Idle state");
            // Returning to Idle and unstashing releases queued requests in their original order,
            // and the first of them becomes the next pending request.
            Become(Idle);
            Stash?.UnstashAll();
        }
        catch (Exception ex)
        {
            // On any parse failure the pending requester is dropped without a reply, and the actor
            // still returns to Idle so queued requests are not held up.
            _logger.Error(ex, "Error parsing Helper Service response");
            
            _savedSender = null;
            Become(Idle);
            Stash?.UnstashAll();
        }
    }

    /// <summary>
    /// Parses ZeroMQ message response from Helper Service into structured response object.
    /// </summary>
    /// <param name="eventType">The event type determining response type.</param>
    /// <param name="zeroMqMsg">The ZeroMQ message received.</param>
    /// <returns>Parsed response object.</returns>
    internal object ParseHelperServiceResponse(string eventType, ZeroMqMessageReceived zeroMqMsg)
    {
        // Parse the data JSON blob
        var responseData = !string.IsNullOrEmpty(zeroMqMsg.Data)
            ? JsonSerializer.Deserialize<HelperServiceResponseData>(zeroMqMsg.Data, _jsonOptions)
            : null;

        // Empty Data leaves responseData null, and each parser then reports success false.
        // Malformed JSON throws instead. An event name outside the six subscribed ones throws
        // InvalidOperationException in the switch below.
        if (responseData == null)
        {
            _logger.Warning("No data received in {0} response", eventType);
        }

        // Map events to response types
        return eventType switch
        {
            var e when e == HelperServiceEvent.HelperServiceReadAdobeDataResponse.ToEventName() => ParseReadAdobeDataResponse(zeroMqMsg, responseData),
            var e when e == HelperServiceEvent.HelperServiceFetchSlugDataResponse.ToEventName() => ParseFetchSlugDataResponse(zeroMqMsg, responseData),
            var e when e == HelperServiceEvent.HelperServiceWriteSlugDataResponse.ToEventName() => ParseWriteSlugDataResponse(zeroMqMsg, responseData),
            var e when e == HelperServiceEvent.HelperServiceReadBinaryDataResponse.ToEventName() => ParseReadBinaryDataResponse(zeroMqMsg, responseData),
            var e when e == HelperServiceEvent.HelperServiceGetLastErrorResponse.ToEventName() => ParseGetLastErrorResponse(zeroMqMsg, responseData),
            var e when e == HelperServiceEvent.HelperServiceFetchDocumentIdResponse.ToEventName() => ParseFetchDocumentIdResponse(zeroMqMsg, responseData),
            _ => throw new InvalidOperationException($"Unexpected event type: {eventType}")
        };
    }

    /// <summary>
    /// Parses Adobe data response from Helper Service.
    /// </summary>
    /// <param name="zeroMqMsg">The ZeroMQ message received.</param>
    /// <param name="responseData">The parsed response data.</param>
    /// <returns>ReadAdobeDataResponse object.</returns>
    internal ReadAdobeDataResponse ParseReadAdobeDataResponse(ZeroMqMessageReceived zeroMqMsg, HelperServiceResponseData? responseData)
    {
        var success = ParseSuccessField(responseData);
        var xmpData = ExtractDataFromMessage(responseData);
        
        // Extract error message from data structure when success is false
        string? errorMessage = null;
        if (!success && responseData != null)
        {
            if (responseData.Data.HasValue)
            {
                try
                {
                    if (responseData.Data.Value.ValueKind == JsonValueKind.Object)
                    {
                        // TryGetProperty matches names exactly, so only a lowercase "message" key
                        // is read here, unlike the case-insensitive typed properties. GetString
                        // throws when the value is neither a string nor null, and the catch then
                        // falls back to Message.
                        if (responseData.Data.Value.TryGetProperty(MessagePropertyName, out var msgProp))
                        {
                            errorMessage = msgProp.GetString();
                        }
                    }
                }
                catch
                {
                    errorMessage = responseData.Message;
                }
            }
        }
        
        // The last argument is filled from Message even when success is true. For example,
        // {"success":true,"message":"ok"} gives success true and "ok" in that position.
        return new ReadAdobeDataResponse(
            success,
            xmpData,
            zeroMqMsg.CorrelationId ?? UnknownCorrelationId,
            ExtractRequestId(zeroMqMsg),
            errorMessage ?? responseData?.Message);
    }

    /// <summary>
    /// Parses fetch slug data response from Helper Service.
    /// </summary>
    /// <param name="zeroMqMsg">The ZeroMQ message received.</param>
    /// <param name="responseData">The parsed response data.</param>
    /// <returns>FileSlugDataReadResponse object.</returns>
    internal FileSlugDataReadResponse ParseFetchSlugDataResponse(ZeroMqMessageReceived zeroMqMsg, HelperServiceResponseData? responseData)
    {
        var success = ParseSuccessField(responseData);
        // SlugData is used only when Data is absent and Message is null, because
        // ExtractDataFromMessage already falls back to Message.
        var slugData = ExtractDataFromMessage(responseData) ?? responseData?.SlugData;
        
        // Extract error message from data structure when success is false
        string? errorMessage = null;
        if (!success && responseData != null)
        {
            if (responseData.Data.HasValue)
            {
                try
                {
                    if (responseData.Data.Value.ValueKind == JsonValueKind.Object)
                    {
                        if (responseData.Data.Value.TryGetProperty(MessagePropertyName, out var msgProp))
                        {
                            errorMessage = msgProp.GetString();
                        }
                    }
                }
                catch
                {
                    errorMessage = responseData.Message;
                }
            }
        }
        
        return new FileSlugDataReadResponse(
            success,
            slugData,
            zeroMqMsg.CorrelationId ?? UnknownCorrelationId,
            ExtractRequestId(zeroMqMsg),
            errorMessage ?? responseData?.Message);
    }

    /// <summary>
    /// Parses write slug data response from Helper Service.
    /// </summary>
    /// <param name="zeroMqMsg">The ZeroMQ message received.</param>
    /// <param name="responseData">The parsed response data.</param>
    /// <returns>WriteSlugDataResponse object.</returns>
    internal WriteSlugDataResponse ParseWriteSlugDataResponse(ZeroMqMessageReceived zeroMqMsg, HelperServiceResponseData? responseData)
    {
        var success = ParseSuccessField(responseData);
        // Data takes precedence; Message is consulted only when Data is absent.
        var extractedMessage = ExtractMessageFromWriteResponse(responseData);
        
        // With success true and Data {"message":"written"}, the second argument is "written" and
        // the fifth is null. With success false, the same text fills both.
        return new WriteSlugDataResponse(
            success,
            extractedMessage ?? responseData?.Message,
            zeroMqMsg.CorrelationId ?? UnknownCorrelationId,
            ExtractRequestId(zeroMqMsg),
            success ? null : extractedMessage);
    }

    /// <summary>
    /// Extracts message from write slug data response.
    /// </summary>
    /// <param name="responseData">The response data.</param>
    /// <returns>Message string or null.</returns>
    private static string? ExtractMessageFromWriteResponse(HelperServiceResponseData? responseData)
    {
        if (responseData?.Data != null)
        {
            return ExtractMessageFromDataField(responseData.Data.Value);
        }
        
        if (!string.IsNullOrEmpty(responseData?.Message))
        {
            return ExtractMessageFromLegacyFormat(responseData.Message);
        }
        
        return null;
    }
    
    /// <summary>
    /// Extracts message from data field.
    /// </summary>
    /// <param name="dataElement">The data JSON element.</param>
    /// <returns>Message string or null.</returns>
    private static string? ExtractMessageFromDataField(JsonElement dataElement)
    {
        try
        {
            // Only an object with a lowercase "message" key, or a bare string, yields text;
            // numbers, arrays and other kinds give null. A non-string "message" value makes
            // GetString throw, and the raw JSON of the whole element is returned instead. For
            // example, {"message":5} returns that object's text.
            if (dataElement.ValueKind == JsonValueKind.Object &&
                dataElement.TryGetProperty(MessagePropertyName, out var message))
            {
                return message.GetString();
            }
               
            if (dataElement.ValueKind == JsonValueKind.String)
            {
                return dataElement.GetString();
            }
        }
        catch
        {
            return dataElement.GetRawText();
        }
        
        return null;
    }
    
    /// <summary>
    /// Extracts message from legacy format in Message field.
    /// </summary>
    /// <param name="messageJson">The message JSON string.</param>
    /// <returns>Message string or null.</returns>
    private static string? ExtractMessageFromLegacyFormat(string messageJson)
    {
        try
        {
            // Dictionary keys are matched exactly, because the case-insensitive option affects
            // only typed properties. Each value is a boxed JsonElement whose ToString gives the
            // string itself for string values and raw JSON otherwise. For example,
            // {"message":"ok"} gives "ok", while plain text such as done fails to parse and is
            // returned unchanged.
            var messageObj = JsonSerializer.Deserialize<Dictionary<string, object>>(messageJson, _jsonOptions);
            return messageObj != null && messageObj.TryGetValue(MessagePropertyName, out var msg) 
                ? msg?.ToString() 
                : null;
        }
        catch
        {
            return messageJson;
        }
    }

    /// <summary>
    /// Parses binary data response from Helper Service.
    /// </summary>
    /// <param name="zeroMqMsg">The ZeroMQ message received.</param>
    /// <param name="responseData">The parsed response data.</param>
    /// <returns>ReadBinaryDataResponse object.</returns>
    internal ReadBinaryDataResponse ParseReadBinaryDataResponse(ZeroMqMessageReceived zeroMqMsg, HelperServiceResponseData? responseData)
    {
        var success = ParseSuccessField(responseData);
        List<string>? extractedFontNames = null;
        string? errorMessage = null;
        
        if (responseData != null)
        {
            if (responseData.Data != null)
            {
                try
                {
                    // Only an array is read; any other Data kind leaves the names null without an
                    // error. A non-string item makes Deserialize throw, and the exception text
                    // becomes the error message.
                    if (responseData.Data.Value.ValueKind == JsonValueKind.Array)
                    {
                        extractedFontNames = JsonSerializer.Deserialize<List<string>>(
                            responseData.Data.Value.GetRawText(), 
                            _jsonOptions);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Warning(ex, "Failed to parse binary data response from Data field");
                    errorMessage = $"Failed to parse response: {ex.Message}";
                }
            }
            else if (!string.IsNullOrEmpty(responseData.Message))
            {
                try
                {
                    // This branch is used only when Data is absent. The "data" value, matched by
                    // exact key, is serialized back to JSON text so it can be read as a list of
                    // strings.
                    var messageObj = JsonSerializer.Deserialize<Dictionary<string, object>>(responseData.Message, _jsonOptions);
                    if (messageObj != null && messageObj.TryGetValue("data", out var dataObj))
                    {
                        extractedFontNames = JsonSerializer.Deserialize<List<string>>(
                            JsonSerializer.Serialize(dataObj),
                            _jsonOptions);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Warning(ex, "Failed to parse binary data response from Message field, falling back to FontNames field");
                    // FontNames is read only when the Message text fails to parse. A parsed
                    // Message without a "data" key leaves the names null.
                    extractedFontNames = responseData.FontNames;
                }
            }
        }
        
        return new ReadBinaryDataResponse(
            success,
            extractedFontNames,
            zeroMqMsg.CorrelationId ?? UnknownCorrelationId,
            ExtractRequestId(zeroMqMsg),
            errorMessage ?? responseData?.Message);
    }

    /// <summary>
    /// Parses get last error response from Helper Service.
    /// </summary>
    /// <param name="zeroMqMsg">The ZeroMQ message received.</param>
    /// <param name="responseData">The parsed response data.</param>
    /// <returns>GetLastErrorResponse object.</returns>
    internal GetLastErrorResponse ParseGetLastErrorResponse(ZeroMqMessageReceived zeroMqMsg, HelperServiceResponseData? responseData)
    {
        // Error code and text are taken from Data first, then from Message. Each falls back
        // separately to the ErrorCode and Message properties when not found.
        var success = ParseSuccessField(responseData);
        var errorInfo = ExtractErrorInfo(responseData);
        var extractedErrorCode = errorInfo.ErrorCode;
        var extractedErrorMessage = errorInfo.ErrorMessage;
        
        return new GetLastErrorResponse(
            success,
            extractedErrorCode ?? responseData?.ErrorCode,
            extractedErrorMessage ?? responseData?.Message,
            zeroMqMsg.CorrelationId ?? UnknownCorrelationId,
            ExtractRequestId(zeroMqMsg));
    }

    /// <summary>
    /// Parses fetch document ID response from Helper Service.
    /// </summary>
    /// <param name="zeroMqMsg">The ZeroMQ message received.</param>
    /// <param name="responseData">The parsed response data.</param>
    /// <returns>FetchDocumentIdResponse object.</returns>
    internal FetchDocumentIdResponse ParseFetchDocumentIdResponse(ZeroMqMessageReceived zeroMqMsg, HelperServiceResponseData? responseData)
    {
        var success = ParseSuccessField(responseData);
        string? documentId = null;
        string? documentProjectId = null;
        
        // Extract error message from data structure when success is false
        string? errorMessage = null;
        if (responseData != null)
        {
            if (responseData.Data != null)
            {
                // A string Data is taken as the document ID itself, and an object supplies
                // documentId and documentProjectId. A non-string value under either key makes
                // GetString throw, and the exception text becomes the error message. Any ID read
                // before the failure is kept, and success stays as parsed.
                try
                {
                    // Parse the Data field which contains JSON with documentId, documentProjectId, and message
                    if (responseData.Data.Value.ValueKind == JsonValueKind.Object &&
                        responseData.Data.Value.TryGetProperty("documentId", out var docIdProp))
                    {
                        documentId = docIdProp.GetString();
                    }
                    else if (responseData.Data.Value.ValueKind == JsonValueKind.String)
                    {
                        documentId = responseData.Data.Value.GetString();
                    }
                    
                    if (responseData.Data.Value.ValueKind == JsonValueKind.Object &&
                        responseData.Data.Value.TryGetProperty("documentProjectId", out var projectIdProp))
                    {
                        documentProjectId = projectIdProp.GetString();
                    }
                    
                    // Extract error message from data structure
                    if (!success &&
                        responseData.Data.Value.ValueKind == JsonValueKind.Object &&
                        responseData.Data.Value.TryGetProperty(MessagePropertyName, out var msgProp))
                    {
                        errorMessage = msgProp.GetString();
                    }
                }
                catch (Exception ex)
                {
                    _logger.Warning(ex, "Failed to parse fetch document ID response from Data field");
                    errorMessage = $"Failed to parse response: {ex.Message}";
                }
            }
        }
        
        // Without an error from Data, Message fills the error position, also on success.
        return new FetchDocumentIdResponse(
            success,
            documentId,
            zeroMqMsg.CorrelationId ?? UnknownCorrelationId,
            ExtractRequestId(zeroMqMsg),
            errorMessage ?? responseData?.Message,
            documentProjectId);
    }

    /// <summary>
    /// Extracts error code and message from response data.
    /// </summary>
    /// <param name="responseData">The response data.</param>
    /// <returns>Tuple containing error code and message.</returns>
    internal (string? ErrorCode, string? ErrorMessage) ExtractErrorInfo(HelperServiceResponseData? responseData)
    {
        // Data must be a JSON object to be searched; a string or array Data falls through to
        // Message.
        if (responseData?.Data != null && responseData.Data.Value.ValueKind == JsonValueKind.Object)
        {
            return ExtractErrorFromDataField(responseData.Data.Value);
        }
        
        if (!string.IsNullOrEmpty(responseData?.Message))
        {
            return ExtractErrorFromLegacyFormat(responseData);
        }
        
        return (null, null);
    }
    
    /// <summary>
    /// Extracts error info from Data field.
    /// </summary>
    /// <param name="dataElement">The data JSON element.</param>
    /// <returns>Tuple containing error code and message.</returns>
    private (string? ErrorCode, string? ErrorMessage) ExtractErrorFromDataField(JsonElement dataElement)
    {
        try
        {
            // A non-string errorCode or errorMessage makes GetString throw, and both values are
            // then dropped.
            var extractedErrorCode = dataElement.TryGetProperty("errorCode", out var codeProp) 
                ? codeProp.GetString() 
                : null;
            var extractedErrorMessage = dataElement.TryGetProperty("errorMessage", out var msgProp) 
                ? msgProp.GetString() 
                : null;
            return (extractedErrorCode, extractedErrorMessage);
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "Failed to parse error response from Data field");
            return (null, null);
        }
    }
    
    /// <summary>
    /// Extracts error info from legacy message format.
    /// </summary>
    /// <param name="responseData">The response data.</param>
    /// <returns>Tuple containing error code and message.</returns>
    private (string? ErrorCode, string? ErrorMessage) ExtractErrorFromLegacyFormat(HelperServiceResponseData? responseData)
    {
        if (string.IsNullOrEmpty(responseData?.Message)) return (null, null);
        try
        {
            var messageObj = JsonSerializer.Deserialize<Dictionary<string, object>>(responseData.Message, _jsonOptions);
            if (messageObj == null) return (null, null);
            
            var extractedErrorCode = messageObj.TryGetValue("errorCode", out var code) ? code?.ToString() : null;
            var extractedErrorMessage = messageObj.TryGetValue("errorMessage", out var msg) ? msg?.ToString() : null;
            return (extractedErrorCode, extractedErrorMessage);
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "Failed to parse error response from Message field, falling back to ErrorCode field");
            // When Message is not a JSON object, the ErrorCode property is paired with the whole
            // Message text.
            return (responseData.ErrorCode, responseData.Message);
        }
    }

    /// <summary>
    /// Parses success field from response data, handling boolean or string values.
    /// </summary>
    /// <param name="responseData">The response data.</param>
    /// <returns>True if success is true or status is "success"/"true", otherwise false.</returns>
    private static bool ParseSuccessField(HelperServiceResponseData? responseData)
    {
        // Missing data counts as failure. A Success boolean always wins over Status, and Status
        // matches "success" or "true" ignoring case. For example, Success null with Status
        // "SUCCESS" gives true, Status "ok" gives false, and Success false with Status "success"
        // gives false.
        if (responseData == null) return false;
        
        // Check boolean success field first
        if (responseData.Success.HasValue)
            return responseData.Success.Value;
        
        // Fallback to status string check
        return string.Equals(responseData.Status, "success", StringComparison.OrdinalIgnoreCase) ||
               string.Equals(responseData.Status, "true", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Extracts actual data from message field, handling JSON or plain string types.
    /// </summary>
    /// <param name="responseData">The response data.</param>
    /// <returns>Extracted data as string.</returns>
    internal static string? ExtractDataFromMessage(HelperServiceResponseData? responseData)
    {
        // Data takes precedence over Message whenever it is present.
        if (responseData == null) return null;
        
        // Prefer Data field over Message field
        if (responseData.Data.HasValue)
        {
            // Data is a JSON element - extract as string or serialize
            if (responseData.Data.Value.ValueKind == JsonValueKind.String)
            {
                return responseData.Data.Value.GetString();
            }
            
            // Non-string Data is returned as JSON text. For example, Data "abc" gives abc, and
            // Data {"a":1} gives {"a":1}.
            return JsonSerializer.Serialize(responseData.Data.Value);
        }
        
        // Fallback to Message field (legacy)
        return responseData.Message;
    }
    
    /// <summary>
    /// Extracts request ID from response message.
    /// </summary>
    /// <param name="msg">The ZeroMQ message received.</param>
    /// <returns>Extracted request ID or generates a new one.</returns>
    private string ExtractRequestId(ZeroMqMessageReceived msg)
    {
        // The request ID is read from the raw Data text under the exact key "requestId", not from
        // the RequestId property. When that key is missing or the text cannot be parsed, a fresh
        // GUID is returned, so the response carries an ID that matches no request.
        if (!string.IsNullOrEmpty(msg.Data))
        {
            try
            {
                var responseObj = JsonSerializer.Deserialize<Dictionary<string, object>>(msg.Data, _jsonOptions);
                if (responseObj != null && responseObj.TryGetValue("requestId", out var requestIdObj))
                {
                    // The value is a JsonElement, so a string gives its own text and a number
                    // gives its digits.
                    return requestIdObj?.ToString() ?? Guid.NewGuid().ToString();
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the method continues to the GUID fallback rather than
                // failing the response.
                _logger.Error(ex, "Error extracting request ID from message");
            }
        }

        return Guid.NewGuid().ToString();
    }

    protected override void PostStop()
    {
        // These lines mirror the six subscriptions made in the constructor; a topic added there
        // needs a matching line here.
        _zeroMqSupervisor.Tell(new UnSubscribeMessage(HelperServiceEvent.HelperServiceReadAdobeDataResponse.ToEventName(), Self));
        _zeroMqSupervisor.Tell(new UnSubscribeMessage(HelperServiceEvent.HelperServiceFetchSlugDataResponse.ToEventName(), Self));
        _zeroMqSupervisor.Tell(new UnSubscribeMessage(HelperServiceEvent.HelperServiceWriteSlugDataResponse.ToEventName(), Self));
        _zeroMqSupervisor.Tell(new UnSubscribeMessage(HelperServiceEvent.HelperServiceReadBinaryDataResponse.ToEventName(), Self));
        _zeroMqSupervisor.Tell(new UnSubscribeMessage(HelperServiceEvent.HelperServiceGetLastErrorResponse.ToEventName(), Self));
        _zeroMqSupervisor.Tell(new UnSubscribeMessage(HelperServiceEvent.HelperServiceFetchDocumentIdResponse.ToEventName(), Self));
        
        _responseTimeout?.Cancel();
        _logger.Info("HelperServiceBridgeSupervisorSyncActor stopped");
        base.PostStop();
    }

    /// <summary>
    /// JSON serializer options with case-insensitive property name matching.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonOptions = new()
    {
        PropertyNameCaseInsensitive = true
    };

    /// <summary>
    /// Represents the JSON structure of Helper Service responses received through ZeroMQ.
    /// </summary>
    public sealed class HelperServiceResponseData
    {
        /// <summary>
        /// Boolean indicating success (true/false) - newer format.
        /// </summary>
        public bool? Success { get; init; }

        /// <summary>
        /// Status field for success (legacy format) - string value.
        /// </summary>
        public string? Status { get; init; }

        /// <summary>
        /// Message field containing response data (string or JSON string).
        /// </summary>
        public string? Message { get; init; }

        /// <summary>
        /// Data field containing response data (JSON element).
        /// </summary>
        public JsonElement? Data { get; init; }

        /// <summary>
        /// Timestamp field - response timestamp.
        /// </summary>
        public string? Timestamp { get; init; }

        /// <summary>
        /// Correlation ID linking response to original request.
        /// </summary>
        public string? CorrelationId { get; init; }

        /// <summary>
        /// Font paths (only for binary data response).
        /// </summary>
        public List<string>? FontPaths { get; init; }

        /// <summary>
        /// Font names (only for binary data response).
        /// </summary>
        public List<string>? FontNames { get; init; }

        /// <summary>
        /// Request ID from HelperService response (unique per request).
        /// </summary>
        public string? RequestId { get; init; }

        /// <summary>
        /// Slug data extracted from the document.
        /// </summary>
        public string? SlugData { get; init; }

        /// <summary>
        /// Error code if success is false.
        /// </summary>
        public string? ErrorCode { get; init; }
    }
}
