/*
 * Handles an app-close message received over ZeroMQ. It parses the message, derives plugin
 * metadata and, when the live configuration enables it, asks the processing helper to deactivate
 * temporary fonts for the whole app. Any deactivated font MD5s are reported to the audit worker,
 * and then an APP_CLOSE_RESPONSE goes back to the sender. Because the handler is registered with
 * ReceiveAsync, Akka.NET holds this actor's next message until the awaited deactivation completes.
 * A failure at any step is caught and answered with a failure response of the same event type.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using static Quanero.Audit.Contracts.ActorMessages.AuditActorMessages;
using Quanero.Audit.Services;
using Quanero.PluginManagement.Contracts.Configurations;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Services;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.PluginManagement.Actors;

/// <summary>
/// Actor responsible for handling App Close events in the system.
/// </summary>
public class AppCloseEventActor : PluginEventActorBase
{
    private readonly IDocumentMetaDataHelper _documentMetaDataHelper;
    private readonly IPluginEventsProcessingHelper _pluginEventsProcessingHelper;
    /// <summary>
    /// Read through CurrentValue on every message, so configuration changes take effect without
    /// recreating the actor.
    /// </summary>
    private readonly IOptionsMonitor<PluginManagementConfiguration> _configurationMonitor;
    /// <summary>
    /// Receives audit events by fire-and-forget Tell; no reply is awaited.
    /// </summary>
    private readonly IActorRef _auditEventWorker;

    /// <summary>
    /// Initializes a new instance of the AppCloseEventActor class with Akka.NET receive handler registration.
    /// </summary>
    /// <param name="zeroMqClient">The ZeroMQ client for external communication.</param>
    /// <param name="auditEventWorker">Sends audit events via <see cref="Quanero.PluginManagement.Contracts.Interfaces.IAuditEventService"/>.</param>
    /// <param name="documentMetaDataHelper">Helper for document metadata operations.</param>
    /// <param name="pluginEventsProcessingHelper">Helper for event processing operations.</param>
    /// <param name="configuration">Plugin management configuration.</param>
    /// <remarks>
    /// Registers the async message handler for ZeroMqMessageReceived using ReceiveAsync.
    /// </remarks>
    public AppCloseEventActor(
        IZeroMqClient zeroMqClient,
        IActorRef auditEventWorker,
        IDocumentMetaDataHelper documentMetaDataHelper,
        IPluginEventsProcessingHelper pluginEventsProcessingHelper,
        IOptionsMonitor<PluginManagementConfiguration> configuration) : base(zeroMqClient)
    {
        _documentMetaDataHelper = documentMetaDataHelper;
        _pluginEventsProcessingHelper = pluginEventsProcessingHelper;
        _configurationMonitor = configuration;
        _auditEventWorker = auditEventWorker;

        // Register async message handlers during actor initialization
        ReceiveAsync<ZeroMqMessageReceived>(HandleAppClose);
    }

    private async Task HandleAppClose(ZeroMqMessageReceived msg)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "App-close font deactivation", DateTime.UtcNow, msg.CorrelationId ?? "N/A");
        // These start empty outside the try so that the catch block can still log and reply. If
        // parsing throws, the failure response carries empty sender and correlation values.
        var appId = string.Empty;
        var correlationId = string.Empty;
        var requestFrom = string.Empty;
        try
        {
            // Parse message using helper
            var appMessage = MessageParsingService.ParseAppEventMessage(msg, Logger);
            var pluginMetaData = _documentMetaDataHelper.GetPluginMetaData(appMessage);
            // In DocumentMetaDataHelper, AppId falls back to the sender id when the message's
            // AppId is null or empty.
            appId = pluginMetaData.AppId;
            // A message without a correlation id gets a new GUID, so the log lines and the
            // response share one id.
            correlationId = appMessage.CorrelationId ?? Guid.NewGuid().ToString();
            requestFrom = appMessage.SenderId;

            Logger.Info("[HandleAppClose]: APP_CLOSE event received - AppId={0}, AppName={1}, AppVersion={2}, PluginVersion={3}, CorrelationId: {CorrelationId}",
                appId, pluginMetaData.AppName, pluginMetaData.AppVersion, pluginMetaData.PluginVersion, correlationId);

            Logger.Info("[HandleAppClose]: Runtime config - DeactivateOnAppClose={0}, DeactivateOnDocumentClose={1}, CorrelationId: {CorrelationId}",
                _configurationMonitor.CurrentValue.DeactivateOnAppClose, _configurationMonitor.CurrentValue.DeactivateOnDocumentClose, correlationId);

            if (_configurationMonitor.CurrentValue.DeactivateOnAppClose)
            {
                Logger.Info("[HandleAppClose]: DeactivateOnAppClose is enabled, processing temporary fonts deactivation, CorrelationId: {CorrelationId}", correlationId);

                // A null docId scopes deactivation to every document of the app. In
                // PluginEventsProcessingHelper this finds eligible MD5s, requests their
                // deactivation, cleans up stored document font data and returns those MD5s.
                var deactivatedFonts = await _pluginEventsProcessingHelper.ProcessForTemporaryFontsDeactivationAsync(appId, null);
                // The audit runs only after the awaited deactivation has returned, so it reports
                // the MD5s that were actually requested.
                EmitAutoFontsDeactivatedAuditIfNeeded(deactivatedFonts, requestFrom, correlationId, pluginMetaData);
            }
            else
            {
                Logger.Info("[HandleAppClose]: DeactivateOnAppClose is disabled, skipping temporary fonts deactivation, CorrelationId: {CorrelationId}", correlationId);
            }

            // Success is reported whether or not deactivation was enabled. AppName comes from the
            // raw message, not the metadata, so it can be null here where the metadata would hold
            // an empty string.
            SendResponse("APP_CLOSE_RESPONSE", requestFrom, correlationId, new
            {
                Success = true,
                Message = "App close event processed successfully",
                AppId = appId,
                AppName = appMessage.AppName
            });

            Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                "App-close font deactivation", DateTime.UtcNow, correlationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing APP_CLOSE event for appId={appId} - {Reason}, CorrelationId: {CorrelationId}",
                "App-close font deactivation", DateTime.UtcNow, appId, ex.Message, correlationId ?? "N/A");
            // The failure payload is built from an operation label and the exception message.
            SendResponse("APP_CLOSE_RESPONSE", requestFrom, correlationId ?? "N/A", ResponseBuilderService.GetFailureResponse("app close processing", ex.Message));
        }
    }

    /// <summary>
    /// Builds and sends one audit event listing every auto-deactivated font MD5 for this app close.
    /// </summary>
    private void EmitAutoFontsDeactivatedAuditIfNeeded(
        HashSet<string> deactivatedMd5s,
        string senderId,
        string correlationId,
        PluginMetaData metaData)
    {
        // An empty set means nothing was deactivated, so no audit event is sent.
        if (deactivatedMd5s.Count == 0)
        {
            return;
        }

        var md5List = deactivatedMd5s.ToArray();
        // Document and project fields are null because app close covers all of the app's documents
        // rather than one.
        var auditEvent = PluginAuditEventHelper.BuildAutoFontsDeactivatedEvent(
            senderId,
            md5List,
            correlationId,
            documentId: null,
            documentName: null,
            projectId: null,
            appName: metaData.AppName,
            appVersion: metaData.AppVersion,
            pluginVersion: metaData.PluginVersion);

        // Wrapped in SendAuditEvent for the audit worker actor; delivery and sending are handled
        // there.
        _auditEventWorker.Tell(new SendAuditEvent(auditEvent));
    }
}
