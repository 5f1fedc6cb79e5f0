/*
 * Passes font activation, deactivation, enable/disable and pattern-based unregister requests from
 * other actors to HelperService, one request at a time. Each idle handler records the sender, the
 * operation kind, a start time and the count of distinct URLs. It then serializes a JSON payload
 * and sends it through the base SendEventToHelperService, which switches the actor to busy when
 * the send succeeds. When a response event arrives, HandleResponseData picks a parser from the
 * current operation and platform, replies to the saved sender and calls BecomeIdle, which clears
 * this state through ResetState. Failures detected in the base class reach the caller through
 * SendOperationFailureResponse, whose reply shape follows the current operation.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Shareable.Actors.Factories;
using Quanero.HelperServiceBridge.Contracts.ActorMessages;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;
using Quanero.HelperServiceBridge.Contracts.Enums;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using System.Text.Json;

namespace Quanero.HelperServiceBridge;

public class HelperServiceBridgeActivationDeactivationActor : HelperServiceBridgeBaseActor
{
    /// <summary>
    /// Operation in flight: it decides which response parser HandleResponseData uses and which
    /// reply type SendOperationFailureResponse sends. None is the value between requests.
    /// </summary>
    private enum OperationType
    {
        None,
        ActivationDeactivation,
        Cleanup,
        EnableDisable,
    }

    private readonly ISystemInfo _systemInfo;
    private OperationType _currentOperation = OperationType.None;
    /// <summary>
    /// Start of the current request in UTC, read by LogOperationCompletion to compute elapsed time;
    /// it is DateTime.MinValue when the actor is idle.
    /// </summary>
    private DateTime _operationStartTime;
    /// <summary>
    /// Count of distinct font URLs in the current request, used only for logging; it stays 0 for
    /// pattern cleanup because no URL list is sent.
    /// </summary>
    private int _batchSize;
    private const string ResponseParsingErrorMessage = "Helper Service Response is not correct";

    public HelperServiceBridgeActivationDeactivationActor(
        IZeroMqClient zeroMqClient,
        IJsonParser jsonParser,
        IActorMessageFactory messageFactory,
        IActorDependencyResolver actorDependencyResolver,
        ISystemInfo systemInfo)
        : base(zeroMqClient, jsonParser, messageFactory, actorDependencyResolver)
    {
        _systemInfo = systemInfo;
        _operationStartTime = DateTime.MinValue;
    }

    protected override void RegisterIdleHandlers()
    {
        Receive<ActivateRequestMessage>(HandleActivateRequest);
        Receive<DeactivateRequestMessage>(HandleDeactivateRequest);
        // Enable and disable messages share one handler that takes EnableDisableRequestMessage,
        // and only the IsEnable flag on the message tells them apart in the payload.
        Receive<EnableRequestMessage>(HandleEnableDisableRequest);
        Receive<DisableRequestMessage>(HandleEnableDisableRequest);
        Receive<UnregisterAllByPatternRequestMessage>(HandleUnregisterAllByPatternRequest);
    }

    /// <summary>
    /// Each name yielded here is subscribed in the base PreStart and unsubscribed in PostStop, so a
    /// response event missing from this list never reaches HandleResponseData.
    /// </summary>
    protected override IEnumerable<string> GetResponseEventNames()
    {
        yield return HelperServiceEvent.FontActivateResponse.ToEventName();
        yield return HelperServiceEvent.FontDeactivateResponse.ToEventName();
        yield return HelperServiceEvent.FontImmediatelyActivateResponse.ToEventName();
        yield return HelperServiceEvent.FontImmediatelyDeactivateResponse.ToEventName();
        yield return HelperServiceEvent.UnregisterAllFontsByPatternResponse.ToEventName();
        yield return HelperServiceEvent.FontEnableDisableResponse.ToEventName();
    }

    /// <summary>
    /// Runs through BecomeIdle after every reply, so a leftover operation kind cannot steer the
    /// next response; base.ResetState clears SavedSender.
    /// </summary>
    protected override void ResetState()
    {
        base.ResetState();
        _currentOperation = OperationType.None;
        _operationStartTime = DateTime.MinValue;
        _batchSize = 0;
    }

    /// <summary>
    /// The reply type follows _currentOperation: cleanup gets null data, enable/disable gets an
    /// empty list, and anything else, None included, gets an empty
    /// FontActivationDeactivationResponseData. The completion is logged first, while the start time
    /// is still set.
    /// </summary>
    protected override void SendOperationFailureResponse(string errorMessage)
    {
        LogOperationCompletion(_currentOperation, false);

        if (_currentOperation == OperationType.Cleanup)
        {
            SavedSender?.Tell(new UnregisterAllByPatternResponseMessage(null, false, errorMessage));
        }
        else if (_currentOperation == OperationType.EnableDisable)
        {
            SavedSender?.Tell(new EnableDisableResponseMessage(new List<FontItem>(), false, errorMessage));
        }
        else
        {
            SavedSender?.Tell(new ActivateDeactivateResponseMessage(
                new FontActivationDeactivationResponseData(), false, errorMessage));
        }
    }

    /// <summary>
    /// Routing example: an activation on Windows goes to HandleEnableDisableResponse, which parses
    /// a plain font list, while the same activation on macOS goes to
    /// HandleActivationDeactivationResponse.
    /// </summary>
    protected override void HandleResponseData(string messageData)
    {
        if (_currentOperation == OperationType.Cleanup)
        {
            HandleCleanupResponse(messageData);
        }
        else if (_currentOperation == OperationType.EnableDisable ||
                (_currentOperation == OperationType.ActivationDeactivation && _systemInfo.Platform == Platform.Windows))
        {
            HandleEnableDisableResponse(messageData);
        }
        else
        {
            HandleActivationDeactivationResponse(messageData);
        }
    }

    private void HandleActivateRequest(ActivateRequestMessage message)
    {
        Logger.Info("Sending Activation Request To HelperService");

        SavedSender = Sender;
        _currentOperation = OperationType.ActivationDeactivation;
        _operationStartTime = DateTime.UtcNow;
        // Duplicates count once: URLs a, b, a give a batch size of 2, which matches the distinct
        // list sent below.
        _batchSize = message.FontUrls.Distinct().Count();

        // macOS gets the immediate activation event with Scope and IsActivate in the payload;
        // other platforms get only AllFontUrls.
        var eventName = _systemInfo.Platform == Platform.MacOS
            ? HelperServiceEvent.FontImmediatelyActivateRequest.ToEventName()
            : HelperServiceEvent.FontActivateRequest.ToEventName();

        var requestData = new
        {
            AllFontUrls = message.FontUrls.Distinct(),
            Scope = message.Scope,
            IsActivate = true
        };

        var data = new
        {
            AllFontUrls = message.FontUrls.Distinct()
        };
        object requestDataToSend = _systemInfo.Platform == Platform.MacOS ? requestData : data;

        // Every send gets a new GUID as its request id. If the send fails, the actor stays idle
        // and the caller gets RequestFailureMessage at once.
        if (!SendEventToHelperService(eventName, JsonSerializer.Serialize(requestDataToSend), Guid.NewGuid().ToString()))
        {
            SendOperationFailureResponse(RequestFailureMessage);
        }
    }

    private void HandleDeactivateRequest(DeactivateRequestMessage message)
    {
        SavedSender = Sender;
        _currentOperation = OperationType.ActivationDeactivation;
        _operationStartTime = DateTime.UtcNow;
        _batchSize = message.FontUrls.Distinct().Count();

        // The platform check here uses OperatingSystem.IsMacOS(). macOS gets the immediate
        // deactivation event and other platforms the regular one, and both payloads carry only the
        // distinct AllFontUrls.
        var eventName = OperatingSystem.IsMacOS()
            ? HelperServiceEvent.FontImmediatelyDeactivateRequest.ToEventName()
            : HelperServiceEvent.FontDeactivateRequest.ToEventName();

        var requestData = new { AllFontUrls = message.FontUrls.Distinct() };
        var macOsData = new { AllFontUrls = message.FontUrls.Distinct() };
        var requestDataToSend = OperatingSystem.IsMacOS() ? macOsData : requestData;

        if (!SendEventToHelperService(eventName, JsonSerializer.Serialize(requestDataToSend), Guid.NewGuid().ToString()))
        {
            SendOperationFailureResponse(RequestFailureMessage);
        }
    }

    private void HandleEnableDisableRequest(EnableDisableRequestMessage message)
    {
        SavedSender = Sender;
        _currentOperation = OperationType.EnableDisable;
        _operationStartTime = DateTime.UtcNow;
        _batchSize = message.FontUrls.Distinct().Count();

        var eventName = HelperServiceEvent.FontEnableDisableRequest.ToEventName();
        
        // This payload names the list Fonts rather than AllFontUrls and carries the IsEnable flag
        // from the request.
        var requestData = new { 
            Fonts = message.FontUrls.Distinct(),
            IsEnable = message.IsEnable
        };

        if (!SendEventToHelperService(eventName, JsonSerializer.Serialize(requestData), Guid.NewGuid().ToString()))
        {
            SendOperationFailureResponse(RequestFailureMessage);
        }
    }

    private void HandleUnregisterAllByPatternRequest(UnregisterAllByPatternRequestMessage message)
    {
        Logger.Info("Sending UnregisterAllFontsByPattern Request To HelperService (pattern: {0})", message.Pattern);

        SavedSender = Sender;
        _currentOperation = OperationType.Cleanup;
        _operationStartTime = DateTime.UtcNow;
        // A pattern request carries no URL list, so the batch size is logged as 0.
        _batchSize = 0;

        var eventName = HelperServiceEvent.UnregisterAllFontsByPatternRequest.ToEventName();

        var requestData = new { Pattern = message.Pattern };

        if (!SendEventToHelperService(eventName, JsonParser.Serialize(requestData), Guid.NewGuid().ToString()))
        {
            SendOperationFailureResponse(RequestFailureMessage);
        }
    }

    private void HandleActivationDeactivationResponse(string messageData)
    {
        var response = JsonParser.Deserialize<FontActivationDeactivationResponse>(messageData);
        
        // A null parse result and Success false both end up here, and the caller gets
        // ResponseParsingErrorMessage; the service's own message is not forwarded.
        if (response is not { Success: true })
        {
            Logger.Warning("FontEngine response failed or could not be parsed");
            SendOperationFailureResponse(ResponseParsingErrorMessage);
            BecomeIdle();
            return;
        }
        
        var data = response.Data;

        // A successful reply still needs a Results list; without one the caller gets the same
        // parsing error.
        if (data?.Results == null)
        {
            Logger.Warning("FontEngine response data or results is null");
            SendOperationFailureResponse(ResponseParsingErrorMessage);
            BecomeIdle();
            return;
        }

        LogOperationCompletion(OperationType.ActivationDeactivation, true);
        SavedSender.Tell(new ActivateDeactivateResponseMessage(data, true, ""));
        BecomeIdle();
    }

    private void HandleCleanupResponse(string messageData)
    {
        var response = JsonParser.Deserialize<FontUnregisterAllByPatternResponse>(messageData);

        // Only an unparseable reply counts as a failure here. A parsed reply with Success false is
        // passed to the caller as is, with the service's Message as the error text.
        if (response == null)
        {
            Logger.Warning("FontEngine unregister-all response could not be parsed");
            SendOperationFailureResponse(ResponseParsingErrorMessage);
            BecomeIdle();
            return;
        }

        LogOperationCompletion(OperationType.Cleanup, response.Success);
        SavedSender.Tell(new UnregisterAllByPatternResponseMessage(
            response.Data, response.Success, response.Success ? string.Empty : response.Message));
        BecomeIdle();
    }

    private void HandleEnableDisableResponse(string messageData)
    {
        var response = JsonParser.Deserialize<FontEnabledDisabledResponse>(messageData);

        if (response is not { Success: true })
        {
            Logger.Warning("FontEngine enable/disable response failed or could not be parsed");
            SendOperationFailureResponse(ResponseParsingErrorMessage);
            BecomeIdle();
            return;
        }

        var data = response.Data;

        // An empty list counts as a failure just like a missing one, so a reply covering zero
        // fonts never reaches the caller as a success.
        if (data == null || data.Count == 0)
        {
            Logger.Warning("FontEngine enable/disable response data or results is null");
            SendOperationFailureResponse(ResponseParsingErrorMessage);
            BecomeIdle();
            return;
        }
        
        LogOperationCompletion(OperationType.EnableDisable, true);
        // On Windows, replies to activation and deactivation requests go out as
        // ActivateDeactivateResponseMessage with the list placed in Results.
        if (_currentOperation == OperationType.ActivationDeactivation && _systemInfo.Platform == Platform.Windows)
        {
            SavedSender.Tell(new ActivateDeactivateResponseMessage(
                new FontActivationDeactivationResponseData { Results = data }, true, ""));
        }
        else
        {
            SavedSender.Tell(new EnableDisableResponseMessage(data, true, ""));
        }

        BecomeIdle();
    }

    private void LogOperationCompletion(OperationType operationType, bool success)
    {
        // Must run before BecomeIdle, because after ResetState the start time is DateTime.MinValue
        // and the elapsed value would span from year 1.
        var elapsedMs = (DateTime.UtcNow - _operationStartTime).TotalMilliseconds;
        Logger.Info("{OperationType} Success: {Success}, BatchSize: {BatchSize}, TimeMs: {ElapsedMs} BatchStartTime: {BatchStartTime}",
            operationType, success, _batchSize, elapsedMs, _operationStartTime);
    }
}
