/*
 * Answers a device-info request with the machine ID from the system info service and the user
 * installation ID from the installation info service. The reply and any error both use the
 * GetDeviceInfoResponse event, so the requesting client receives one answer either way.
 */
using Akka.Event;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

public class DeviceInfoRequestHandler : BaseZeroMqHandler
{
    private readonly ISystemInfo _systemInfo;
    private readonly IInstallationInfo _installationInfo;

    public DeviceInfoRequestHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        ISystemInfo systemInfo,
        IInstallationInfo installationInfo)
        : base(jsonParser, zeroMqClient)
    {
        _systemInfo = systemInfo;
        _installationInfo = installationInfo;

        Receive<ZeroMqMessageWrapper<ZeroMqGetDeviceInfoRequest>>(HandleGetDeviceInfoRequest);
    }

    private void HandleGetDeviceInfoRequest(ZeroMqMessageWrapper<ZeroMqGetDeviceInfoRequest> wrapper)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Get device info", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

        // These banner lines make the request easy to spot in the log. They run before validation,
        // so they also appear for invalid requests.
        Logger.Info("========================================");
        Logger.Info("RECEIVED GET_DEVICE_INFO REQUEST");
        Logger.Info("========================================");
        Logger.Info("Sender ID: {SenderId}", wrapper.Context.SenderId);
        Logger.Info("Correlation ID: {CorrelationId}", wrapper.Context.CorrelationId);

        try
        {
            // The parsed request is discarded; the call is kept for validation, and any exception
            // it raises goes to the error reply in the catch.
            _ = GetValidatedData<ZeroMqGetDeviceInfoRequest>(wrapper);

            Logger.Debug("Processing GetDeviceInfo request from {SenderId}, CorrelationId: {CorrelationId}",
                wrapper.Context.SenderId, wrapper.Context.CorrelationId ?? "N/A");

            // Both values are read from the injected services at request time; the handler caches
            // nothing.
            var response = new ZeroMqGetDeviceInfoResponse
            {
                DeviceId = _systemInfo.MachineId,
                UniqueId = _installationInfo.UserInstallationId
            };

            SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.GetDeviceInfoResponse, response);

            Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}. Sent device info response to {SenderId}: DeviceId={DeviceId}, UniqueId={UniqueId}",
                "Get device info", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A",
                wrapper.Context.SenderId, response.DeviceId, response.UniqueId);
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetDeviceInfo request - {Reason}, CorrelationId: {CorrelationId}",
                "Get device info", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
            
            // Sent with the same event as a success so the client can match it to its request; the
            // message text is the exception's message.
            SendErrorResponse(wrapper,
                ZeroMqResponseEvent.GetDeviceInfoResponse,
                ex.Message);
        }
    }
}
