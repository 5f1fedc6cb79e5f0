/*
 * Gets the installed-font list from the helper service over ZeroMQ and returns it to the requester
 * in a GetInstalledFontsResponseMessage. On Windows it sends one request and expects one response.
 * On other platforms it pages through offset/limit requests of 5000 fonts and accumulates the
 * items until the reported total is reached. _accumulatedFonts also acts as the mode flag: null
 * means the single-response path and non-null means a chunked fetch is in progress. The class
 * fills the base-class hooks for the idle handler, the expected response event, the failure reply
 * and the state reset.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.HelperServiceBridge.Contracts.ActorMessages;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;
using Quanero.HelperServiceBridge.Contracts.Enums;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Factories;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.HelperServiceBridge;

public class HelperServiceBridgeInstalledFontsActor : HelperServiceBridgeBaseActor
{
  private readonly ISystemInfo _systemInfo;
  /// <summary>
  /// The same text is sent for an unsuccessful response and for a response with null data.
  /// </summary>
  private const string ResponseParsingErrorMessage = "Helper Service installed fonts response is not correct";
  /// <summary>
  /// Used as Limit in each chunk request.
  /// </summary>
  private const int ChunkSize = 5000;
  /// <summary>
  /// Null except during a non-Windows fetch; HandleResponseData uses this to choose its path.
  /// </summary>
  private List<InstalledFontRawItem>? _accumulatedFonts;
  /// <summary>
  /// Number of fonts received so far, which is sent as the next Offset.
  /// </summary>
  private int _currentOffset;

  public HelperServiceBridgeInstalledFontsActor(IZeroMqClient zeroMqClient, IJsonParser jsonParser, IActorMessageFactory messageFactory, IActorDependencyResolver actorDependencyResolver, ISystemInfo systemInfo) : base(zeroMqClient, jsonParser, messageFactory, actorDependencyResolver)
  {
    _systemInfo = systemInfo;
  }

  protected override string RequestFailureMessage => "Failed to send installed fonts request to font engine";
  protected override string ProcessCrashMessage => "FontEngine crashed while processing installed fonts request";
  protected override string DealerDisconnectedMessage => "HelperService dealer disconnected while processing installed fonts request";

  protected override void RegisterIdleHandlers()
  {
    Receive<GetInstalledFontsRequestMessage>(HandleGetInstalledFontsRequest);
  }

  protected override IEnumerable<string> GetResponseEventNames()
  {
    // Uses the same platform test as HandleGetInstalledFontsRequest, so the event awaited matches
    // the request variant that was sent.
    var responseEvent = _systemInfo.Platform == Platform.Windows
        ? HelperServiceEvent.GETINSTALLEDFONTSWINDOWSRESPONSE
        : HelperServiceEvent.GETINSTALLEDFONTSRESPONSE;
    yield return responseEvent.ToEventName();
  }

  protected override void SendOperationFailureResponse(string errorMessage)
  {
    // Clears chunk state before replying; if no sender was saved, nothing is sent.
    ResetChunkState();
    if (SavedSender is null) return;
    SavedSender.Tell(new GetInstalledFontsResponseMessage(false, null, errorMessage));
  }

  protected override void HandleResponseData(string messageData)
  {
    var response = JsonParser.Deserialize<InstalledFontsRawResponse>(messageData);

    // Matches both a null result (unparseable JSON) and Success false.
    if (response is not { Success: true })
    {
      var detail = response?.Message ?? "unknown";
      Logger.Warning("GetInstalledFonts response failed or could not be parsed: {Detail}", detail);
      ResetChunkState();
      SendOperationFailureResponse(ResponseParsingErrorMessage);
      BecomeIdle();
      return;
    }

    if (response.Data is null)
    {
      Logger.Warning("GetInstalledFonts response data is null");
      ResetChunkState();
      SendOperationFailureResponse(ResponseParsingErrorMessage);
      BecomeIdle();
      return;
    }

    // The Windows path never sets the list, so null here means a single complete response.
    if (_accumulatedFonts is null)
    {
      // Windows: single response, no chunking
      SavedSender.Tell(new GetInstalledFontsResponseMessage(true, response.Data));
      BecomeIdle();
      return;
    }

    // Other platforms: accumulate chunked response
    _accumulatedFonts.AddRange(response.Data);
    // Without Total, the accumulated count is used, and it equals the offset, so the loop stops.
    // Example: with Total 12000, chunks of 5000, 5000 and 2000 move the offset 5000 → 10000 →
    // 12000, and the third chunk finishes.
    var total = response.Total ?? _accumulatedFonts.Count;
    _currentOffset += response.Data.Count;

    Logger.Info("Chunk received: {ChunkCount} fonts, accumulated: {Total}/{Expected}",
        response.Data.Count, _accumulatedFonts.Count, total);

    // The Count > 0 check stops the loop when the service returns an empty page before the total
    // is reached.
    if (_currentOffset < total && response.Data.Count > 0)
    {
      // The first chunk reuses the caller's RequestId; each later chunk gets a new GUID.
      var nextRequestId = Guid.NewGuid().ToString();
      SendChunkRequest(nextRequestId);
      return;
    }

    // All chunks received
    Logger.Info("All chunks received: {Count} total fonts", _accumulatedFonts.Count);
    // Keeps the list reference before ResetChunkState sets the field to null.
    var finalFonts = _accumulatedFonts;
    ResetChunkState();
    SavedSender.Tell(new GetInstalledFontsResponseMessage(true, finalFonts));
    BecomeIdle();
  }

  private void HandleGetInstalledFontsRequest(GetInstalledFontsRequestMessage message)
  {
    Logger.Info("Sending GetInstalledFonts request to HelperService (RequestId: {0})", message.RequestId);
    // Saved because the reply is sent later, from a response message whose sender is not the
    // requester.
    SavedSender = Sender;

    if (_systemInfo.Platform == Platform.Windows)
    {
      SendWindowsRequest(message);
    }
    else
    {
      // A fresh list puts HandleResponseData into chunk mode, and the offset starts at 0.
      _accumulatedFonts = [];
      _currentOffset = 0;
      SendChunkRequest(message.RequestId);
    }
  }

  private void SendWindowsRequest(GetInstalledFontsRequestMessage message)
  {
    var eventName = HelperServiceEvent.GETINSTALLEDFONTSWINDOWSREQUEST.ToEventName();
    var data = new { arguments = new { name = "[]", size = 0 } };
    var jsonString = System.Text.Json.JsonSerializer.Serialize(data);

    if (!SendEventToHelperService(eventName, jsonString, message.RequestId))
    {
      SendOperationFailureResponse(RequestFailureMessage);
    }
  }

  private void SendChunkRequest(string requestId)
  {
    var eventName = HelperServiceEvent.GETINSTALLEDFONTSREQUEST.ToEventName();
    var offsetLimitData = new { Offset = _currentOffset, Limit = ChunkSize };
    var jsonString = System.Text.Json.JsonSerializer.Serialize(offsetLimitData);
    // The offset/limit JSON is embedded as a string, giving for example
    // {"arguments":{"data":"{\"Offset\":0,\"Limit\":5000}"}}.
    var data = new { arguments = new { data = jsonString } };
    var wrapperJsonString = System.Text.Json.JsonSerializer.Serialize(data);

    Logger.Info("Requesting chunk: offset={0}, limit={1} (RequestId: {2})", _currentOffset, ChunkSize, requestId);

    if (!SendEventToHelperService(eventName, wrapperJsonString, requestId))
    {
      SendOperationFailureResponse(RequestFailureMessage);
    }
  }

  private void ResetChunkState()
  {
    _accumulatedFonts = null;
    _currentOffset = 0;
  }

  protected override void ResetState()
  {
    // Runs the base reset first, then drops any partial chunk accumulation.
    base.ResetState();
    ResetChunkState();
  }
}
