/*
 * Answers a single panel config request by sending back the base URL of the
 * "GraphStrawberryClient" entry in the network configuration. The request's content is checked but
 * not used. A missing client entry or a null BaseUrl still yields a success reply, with an empty
 * baseUrl. Any exception is logged and sent back through the shared error response.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text.Json;
using System;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.HttpClient.Contracts.Config;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    /// <summary>
    /// Handles panel config requests from plugin clients.
    /// </summary>
    public class PanelConfigRequestHandler : BaseZeroMqHandler
    {
        /// <summary>
        /// The config is read through IOptions when each request arrives, not copied in the
        /// constructor.
        /// </summary>
        private readonly IOptions<NetworkConfig> _networkConfig;

        /// <summary>
        /// Initializes a new instance of PanelConfigRequestHandler.
        /// </summary>
        /// <param name="jsonParser">JSON parser for deserializing requests.</param>
        /// <param name="zeroMqClient">ZeroMQ client for sending responses.</param>
        /// <param name="networkConfig">Network configuration options.</param>
        public PanelConfigRequestHandler(
            IJsonParser jsonParser,
            IZeroMqClient zeroMqClient,IOptions<NetworkConfig> networkConfig) : base(jsonParser, zeroMqClient)
        {
            _networkConfig = networkConfig;

            Receive<ZeroMqMessageWrapper<ZeroMqGetPanelConfigRequest>>(HandleGetPanelConfigRequest);
        }

        /// <summary>
        /// Handles GET_PANEL_CONFIG request messages.
        /// </summary>
        /// <param name="wrapper">Message wrapper containing panel config request.</param>
        private void HandleGetPanelConfigRequest(ZeroMqMessageWrapper<ZeroMqGetPanelConfigRequest> wrapper)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get panel config", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                // The returned data is discarded. The call exists so that a validation failure
                // throws into the catch below.
                GetValidatedData(wrapper);

                // Example: if no "GraphStrawberryClient" key exists, GetValueOrDefault gives null,
                // and the reply is success true with baseUrl "".
                var response = new
                {
                    success = true,
                    baseUrl = _networkConfig.Value.Clients.GetValueOrDefault("GraphStrawberryClient")?.BaseUrl ?? string.Empty
                };

                SendResponseToSender(
                    wrapper.Context,
                    ZeroMqResponseEvent.GetPanelConfig,
                    response
                );

                Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Get panel config", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex,
                    "Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                    "Get panel config", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");

                // Unlike the success path, this passes the whole wrapper, not just its Context.
                SendErrorResponse(wrapper, ZeroMqResponseEvent.GetPanelConfig, ex.Message);
            }
        }

    }
}
