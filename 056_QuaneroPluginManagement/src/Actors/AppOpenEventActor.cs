using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Services;
using Akka.Actor;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.PluginManagement.Actors;

/// <summary>
/// Actor responsible for handling App Open events in the system.
/// </summary>
public class AppOpenEventActor : PluginEventActorBase
{
    private readonly IDocumentMetaDataHelper _documentMetaDataHelper;

    /// <summary>
    /// Initializes a new instance of the AppOpenEventActor class with Akka.NET receive handler registration.
    /// </summary>
    /// <param name="zeroMqClient">The ZeroMQ client for external communication.</param>
    /// <param name="documentMetaDataHelper">Helper for document metadata operations.</param>
    /// <remarks>
    /// Registers the message handler for ZeroMqMessageReceived using Receive.
    /// </remarks>
    public AppOpenEventActor(IZeroMqClient zeroMqClient, IDocumentMetaDataHelper documentMetaDataHelper) : base(zeroMqClient)
    {
        _documentMetaDataHelper = documentMetaDataHelper;

        // Register message handlers during actor initialization
        Receive<ZeroMqMessageReceived>(HandleAppOpen);
    }

    /// <summary>
    /// Synchronous and without a try/catch, so a parse exception goes to Akka supervision and no
    /// response is sent.
    /// </summary>
    private void HandleAppOpen(ZeroMqMessageReceived msg)
    {
        // Parse message using helper
        var appMessage = MessageParsingService.ParseAppEventMessage(msg, Logger);
        var pluginMetaData = _documentMetaDataHelper.GetPluginMetaData(appMessage);

        Logger.Info("[HandleAppOpen]: APP_OPEN event received - AppId={0}, AppName={1}, AppVersion={2}, PluginVersion={3}",
            pluginMetaData.AppId, pluginMetaData.AppName, pluginMetaData.AppVersion, pluginMetaData.PluginVersion);

        // A missing correlation id gets a new GUID so the response can still be correlated.
        var correlationId = appMessage.CorrelationId ?? Guid.NewGuid().ToString();
        // The response echoes the raw AppId and AppName, while the log above shows AppId after its
        // SenderId fallback, so the two can differ.
        var requestFrom = appMessage.SenderId;

        // Send success response to client
        SendResponse("APP_OPEN_RESPONSE", requestFrom, correlationId, new
        {
            Success = true,
            Message = "App open event received",
            AppId = appMessage.AppId,
            AppName = appMessage.AppName
        });
    }
}
