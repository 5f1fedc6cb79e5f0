/*
 * Serves two preference requests from the key/value vault's storage area: one reads all five
 * stored preferences, the other writes a single one. The read path turns raw stored strings into
 * the response: the font deactivation value is passed through as is, the iWork flags count as set
 * only for "true" in any case, and auto-show defaults to on when nothing is stored. The write path
 * accepts only known keys with allowed values, stores the value, and then pushes a
 * GetNextGenPreferences event so the client reloads. On either path, any exception becomes an
 * error response carrying the exception message.
 */
using System.Collections.Generic;
using System.Text.Json;
using System;
using System.Linq;
using Akka.Event;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    /// <summary>
    /// Handles next-gen preference get/set requests.
    /// Preferences are stored directly in the key/value vault.
    /// </summary>
    public class NextGenPreferencesHandler : BaseZeroMqHandler
    {
        /// <summary>
        /// Read by both handlers. All keys live under VaultId.Storage.
        /// </summary>
        private readonly IKeyValueVault _keyValueVault;

        // Vault keys
        private const string FontDeactivationKey = "fontDeactivation";
        /// <summary>
        /// These three keys share boolean validation through _iWorkPluginKeys.
        /// </summary>
        private const string IWorkPagesInstalledKey = "iWorkPluginInstalled_pages";
        private const string IWorkNumbersInstalledKey = "iWorkPluginInstalled_numbers";
        private const string IWorkKeynoteInstalledKey = "iWorkPluginInstalled_keynote";
        /// <summary>
        /// Auto-show is the one flag that reads as true when the vault has no value for it.
        /// </summary>
        private const string AutoShowPluginPanelKey = "autoShowPluginPanel";

        // Allowed values for validation
        private static readonly HashSet<string> _allowedFontDeactivationValues = new() { "DOC", "APP" };
        /// <summary>
        /// Uses the default ordinal, case-sensitive comparer, so a write of "True" is rejected even
        /// though reads accept any case.
        /// </summary>
        private static readonly HashSet<string> _allowedBoolValues = new() { "true", "false" };
        /// <summary>
        /// Groups the iWork keys so HandleSetPreference can check membership once instead of
        /// comparing against each key.
        /// </summary>
        private static readonly HashSet<string> _iWorkPluginKeys = new()
        {
            IWorkPagesInstalledKey,
            IWorkNumbersInstalledKey,
            IWorkKeynoteInstalledKey
        };

        public NextGenPreferencesHandler(
            IJsonParser jsonParser,
            IZeroMqClient zeroMqClient,
            IKeyValueVault keyValueVault) : base(jsonParser, zeroMqClient)
        {
            _keyValueVault = keyValueVault;

            // Each request type is routed to its own handler. Neither handler touches state other
            // than the vault.
            Receive<ZeroMqMessageWrapper<ZeroMqGetNextGenPreferencesRequest>>(HandleGetPreferences);
            Receive<ZeroMqMessageWrapper<ZeroMqSetNextGenPreferenceRequest>>(HandleSetPreference);
        }

        /// <summary>
        /// Reads the five values one after another with no lock between them, so a concurrent write
        /// can land partway through the read.
        /// </summary>
        private void HandleGetPreferences(ZeroMqMessageWrapper<ZeroMqGetNextGenPreferencesRequest> wrapper)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get NextGen preferences", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                // Validate request
                var request = GetValidatedData(wrapper);

                // Read preferences from vault
                var fontDeactivation = _keyValueVault.GetValue(VaultId.Storage, FontDeactivationKey);
                var iWorkPages = _keyValueVault.GetValue(VaultId.Storage, IWorkPagesInstalledKey);
                var iWorkNumbers = _keyValueVault.GetValue(VaultId.Storage, IWorkNumbersInstalledKey);
                var iWorkKeynote = _keyValueVault.GetValue(VaultId.Storage, IWorkKeynoteInstalledKey);
                // A null or missing value is kept as is here. Interpretation happens in the
                // response initializer below.
                var autoShowPluginPanel = _keyValueVault.GetValue(VaultId.Storage, AutoShowPluginPanelKey);

                // Auto-show example: a missing or empty value gives true, "FALSE" gives false, and
                // "yes" gives false because it is present but not "true". iWork flags map a
                // missing value to false.
                var response = new GetNextGenPreferencesResponse
                {
                    Success = true,
                    FontDeactivation = fontDeactivation,
                    IWorkPagesInstalled = IsVaultBoolTrue(iWorkPages),
                    IWorkNumbersInstalled = IsVaultBoolTrue(iWorkNumbers),
                    IWorkKeynoteInstalled = IsVaultBoolTrue(iWorkKeynote),
                    AutoShowPluginPanel = string.IsNullOrEmpty(autoShowPluginPanel) || IsVaultBoolTrue(autoShowPluginPanel)
                };

                // The success log comes after this send, so it only records requests whose reply
                // was enqueued.
                SendResponseToSender(
                    wrapper,
                    ZeroMqResponseEvent.GetNextGenPreferences,
                    response
                );

                Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Get NextGen preferences", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                // Covers failures from validation, vault reads and the send itself. The client
                // gets the raw exception message.
                Logger.Error(ex,
                    "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetNextGenPreferences request - {Reason}, CorrelationId: {CorrelationId}",
                    "Get NextGen preferences", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");

                SendResponseToSender(
                    wrapper,
                    ZeroMqResponseEvent.GetNextGenPreferences,
                    GetNextGenPreferencesResponse.CreateError(ex.Message)
                );
            }
        }

        /// <summary>
        /// The order is validate, write, notify, reply. Validation rejects the request before
        /// anything is stored.
        /// </summary>
        private void HandleSetPreference(ZeroMqMessageWrapper<ZeroMqSetNextGenPreferenceRequest> wrapper)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Set NextGen preference", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                // Validate request
                var request = GetValidatedData(wrapper);

                // Validate the key and value
                if (request.Key == FontDeactivationKey)
                {
                    // The match is exact: "DOC" passes, while "doc" or "" throws and nothing is
                    // written.
                    if (!_allowedFontDeactivationValues.Contains(request.Value))
                    {
                        throw new ArgumentException(
                            $"Invalid value for {FontDeactivationKey}: {request.Value}. " +
                            $"Allowed values: {string.Join(", ", _allowedFontDeactivationValues)}");
                    }
                }
                else if (_iWorkPluginKeys.Contains(request.Key) || request.Key == AutoShowPluginPanelKey)
                {
                    // Auto-show is validated the same way as the iWork flags even though it is not
                    // in _iWorkPluginKeys.
                    if (!_allowedBoolValues.Contains(request.Value))
                    {
                        throw new ArgumentException(
                            $"Invalid value for {request.Key}: {request.Value}. " +
                            $"Allowed values: true, false");
                    }
                }
                else
                {
                    // Any key not listed above, including a null key, ends up here and is never
                    // stored.
                    throw new ArgumentException($"Unsupported preference key: {request.Key}");
                }

                // Write to vault
                _keyValueVault.SetValue(VaultId.Storage, request.Key, request.Value);
                // The write happens before the event is sent, so a client reloading on that event
                // reads the new value.
                Logger.Info("Updated NextGen preference {Key}={Value}", request.Key, request.Value);

                // Notify the client so it reloads the preferences
                ZeroMqClient.SendEvent(
                    ZeroMqClient.ClientId,
                    ZeroMqRequestEvent.GetNextGenPreferences.ToEventName(),
                    "{}",
                    Guid.NewGuid().ToString());

                // If SendEvent throws, the catch replies with an error even though the vault
                // already holds the new value.
                SendResponseToSender(
                    wrapper,
                    ZeroMqResponseEvent.SetNextGenPreference,
                    SetNextGenPreferenceResponse.SuccessMessage
                );

                Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Set NextGen preference", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex,
                    "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing SetNextGenPreference request - {Reason}, CorrelationId: {CorrelationId}",
                    "Set NextGen preference", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");

                // The reply uses the SetNextGenPreference event, matching the success path, so the
                // caller can pair it with its request.
                SendResponseToSender(
                    wrapper,
                    ZeroMqResponseEvent.SetNextGenPreference,
                    SetNextGenPreferenceResponse.CreateError(ex.Message)
                );
            }
        }

        /// <summary>
        /// Checks if a vault value represents a true boolean value (case-insensitive).
        /// </summary>
        private static bool IsVaultBoolTrue(string value) =>
            string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
    }
}
