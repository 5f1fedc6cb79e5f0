using System;
using System.Linq;
using System.Text.Json;
using Akka.Event;
using Quanero.Configuration.Contracts;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    /// <summary>
    /// Handles plist change requests.
    /// Listens for plist changes and triggers configuration reload without restarting the service.
    /// </summary>
    public class PlistChangeHandler : BaseZeroMqHandler
    {
        private const string FontDeactivationKey = "fontDeactivation";

        private readonly IKeyValueVault _keyValueVault;
        private readonly IRuntimeConfiguration _runtimeConfiguration;

        /// <summary>
        /// Initializes a new instance of PlistChangeHandler.
        /// </summary>
        /// <param name="jsonParser">JSON parser for deserializing requests.</param>
        /// <param name="zeroMqClient">ZeroMQ client for sending responses.</param>
        /// <param name="keyValueVault">Vault for reading fontDeactivation preference.</param>
        /// <param name="runtimeConfiguration">Configuration service for runtime config changes.</param>
        public PlistChangeHandler(IJsonParser jsonParser, IZeroMqClient zeroMqClient, IKeyValueVault keyValueVault, IRuntimeConfiguration runtimeConfiguration) : base(jsonParser, zeroMqClient)
        {
            _keyValueVault = keyValueVault;
            _runtimeConfiguration = runtimeConfiguration;

            Receive<ZeroMqMessageWrapper<ZeroMqPlistChangeRequest>>(HandlePlistChange);
        }

        /// <summary>
        /// Handles PLIST_CHANGE request messages.
        /// Reads the fontDeactivation preference from the vault and updates runtime config accordingly.
        /// </summary>
        /// <param name="wrapper">Message wrapper containing plist change request.</param>
        private void HandlePlistChange(ZeroMqMessageWrapper<ZeroMqPlistChangeRequest> wrapper)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Plist change", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                // The request supplies nothing used here. The setting comes only from the vault,
                // read as it stands when the notification arrives.
                var request = GetValidatedData(wrapper);

                var fontDeactivation = _keyValueVault.GetValue(VaultId.Storage, FontDeactivationKey);
                Logger.Info("PlistChange: read fontDeactivation={0} from vault", fontDeactivation);

                // Case-insensitive: "DOC" or "doc" gives true. "APP", an unset key or any other
                // value gives false.
                var deactivateOnDocumentClose = string.Equals(fontDeactivation, "DOC", StringComparison.OrdinalIgnoreCase);

                // Deactivation on app close is always switched on whatever the preference; only
                // the document-close flag follows it. Example: DOC gives True and True, and APP
                // gives True and False.
                _runtimeConfiguration.SetConfig("PluginManagement:DeactivateOnAppClose", "True");
                // bool.ToString writes "True" or "False", matching the literal above. Both values
                // are set before ReloadConfig so a single reload applies them together.
                _runtimeConfiguration.SetConfig("PluginManagement:DeactivateOnDocumentClose", deactivateOnDocumentClose.ToString());

                // Reload config to apply changes immediately
                _runtimeConfiguration.ReloadConfig();

                Logger.Info("PlistChange: updated runtime config - DeactivateOnAppClose=true, DeactivateOnDocumentClose={0}", deactivateOnDocumentClose);

                Logger.Info("Workflow {WorkflowName} completed at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Plist change", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                // No response is sent on success or on failure, so errors show up only in the log.
                Logger.Error(ex,
                    "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing PlistChange notification - {Reason}, CorrelationId: {CorrelationId}",
                    "Plist change", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
            }
        }
    }
}
