/*
 * Handles ZeroMQ-wrapped path-exists, copy, delete, plugin-install and plugin-uninstall requests
 * inside an Akka actor. Each handler validates the payload, forwards the filesystem work to a
 * supervisor actor with Ask and a configured timeout, and replies through SendResponseToSender.
 * Three virtual plugin names are answered from the key-value vault instead of the filesystem. For
 * copy and delete, elevation is computed from the target paths; for plugins, the path resolver
 * supplies it. Every handler ends by telling Sender true in a finally block, whether it succeeded,
 * returned early or failed.
 */
namespace Quanero.ZeroMqRequestHandlers.Handlers;

using System.Collections.Generic;
using System.Linq;
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using SIOModels = Quanero.SystemIOBridge.Contracts.Models;
using SIOActorMessages = Quanero.SystemIOBridge.Contracts.ActorMessages;
using SIOConfig = Quanero.SystemIOBridge.Contracts.Config.SystemIOBridgeConfig;

/// <summary>
/// Handles SIO_PATH_EXISTS, SIO_COPY, SIO_DELETE, SIO_PLUGIN_INSTALL and SIO_PLUGIN_UNINSTALL request events.
/// Forwards the work to the SystemIOBridgeSupervisor actor.
/// </summary>
public class SystemIOBridgeHandler : BaseZeroMqHandler
{
    /// <summary>
    /// Both templates take the workflow name, a UTC timestamp and the correlation id, in that
    /// order; the second is logged only after the success response has been handed to
    /// SendResponseToSender.
    /// </summary>
    private const string WorkflowStartsLogTemplate = "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}";
    private const string WorkflowEnqueuedLogTemplate = "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}";

    /// <summary>
    /// Request paths equal to one of these keys are answered from the vault and never reach the
    /// supervisor. Matching uses the default ordinal, case-sensitive comparer, so "PagesPlugin"
    /// would be treated as an ordinary filesystem path.
    /// </summary>
    private static readonly Dictionary<string, string> _virtualPluginVaultKeys = new()
    {
        ["pagesPlugin"] = "iWorkPluginInstalled_pages",
        ["numbersPlugin"] = "iWorkPluginInstalled_numbers",
        ["keynotePlugin"] = "iWorkPluginInstalled_keynote"
    };

    /// <summary>
    /// Receives the CheckPathsExist, CopyItems and DeleteItems messages; every Ask below targets
    /// this one actor.
    /// </summary>
    private readonly IActorRef _systemIOBridgeSupervisor;
    /// <summary>
    /// Holds the config snapshot read once in the constructor; its PathExists, Copy and Delete
    /// timeout values are interpreted as seconds.
    /// </summary>
    private readonly SIOConfig _config;
    private readonly IKeyValueVault _keyValueVault;
    /// <summary>
    /// May be null because the constructor parameter is optional; both plugin handlers check for
    /// null before use and reply with an error instead.
    /// </summary>
    private readonly SystemIOBridge.Core.Services.PluginPathResolver _pluginPathResolver;

    /// <summary>
    /// Initializes a new instance of the <see cref="SystemIOBridgeHandler"/> class.
    /// </summary>
    public SystemIOBridgeHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        IActorRef systemIOBridgeSupervisor,
        IOptions<SIOConfig> config,
        IKeyValueVault keyValueVault,
        SystemIOBridge.Core.Services.PluginPathResolver pluginPathResolver = null)
        : base(jsonParser, zeroMqClient)
    {
        _systemIOBridgeSupervisor = systemIOBridgeSupervisor;
        // Options are unwrapped once here, so the timeouts used by every handler come from this
        // single value.
        _config = config.Value;
        _keyValueVault = keyValueVault;
        _pluginPathResolver = pluginPathResolver;

        // The message's generic payload type selects the handler. With ReceiveAsync, Akka.NET
        // suspends this actor's mailbox until the returned task completes, so requests are
        // processed one at a time even though each one awaits an Ask.
        ReceiveAsync<ZeroMqMessageWrapper<SIOModels.PathExistsRequest>>(HandlePathExistsAsync);
        ReceiveAsync<ZeroMqMessageWrapper<SIOModels.CopyRequest>>(HandleCopyAsync);
        ReceiveAsync<ZeroMqMessageWrapper<SIOModels.DeleteRequest>>(HandleDeleteAsync);
        ReceiveAsync<ZeroMqMessageWrapper<SIOModels.PluginInstallRequest>>(HandlePluginInstallAsync);
        ReceiveAsync<ZeroMqMessageWrapper<SIOModels.PluginUninstallRequest>>(HandlePluginUninstallAsync);
    }

    /// <summary>
    /// Handles SIO_PATH_EXISTS request - batch checks multiple paths.
    /// </summary>
    private async Task HandlePathExistsAsync(ZeroMqMessageWrapper<SIOModels.PathExistsRequest> wrapper)
    {
        // A null correlation id is logged as "N/A"; the same fallback is used in every log call in
        // this class.
        Logger.Info(WorkflowStartsLogTemplate, "SIO path exists", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

        try
        {
            // This call sits inside the try block, so a validation failure is turned into an error
            // response and does not escape the actor.
            var request = GetValidatedData(wrapper);
            Logger.Debug("Processing SIO_PATH_EXISTS request: {Count} paths", request.Paths.Count);

            // Separate virtual plugin paths from filesystem paths
            var filesystemPaths = new List<string>();
            var virtualResults = new List<SIOModels.PathExistsResult>();

            foreach (var path in request.Paths)
            {
                // For virtual paths, the vault value must equal "true", ignoring case. A missing
                // value or any other text gives Exists = false; for example, "TRUE" counts as
                // installed, but "1" does not.
                if (_virtualPluginVaultKeys.TryGetValue(path, out var vaultKey))
                {
                    var isInstalled = string.Equals(
                        _keyValueVault.GetValue(Quanero.Shareable.Contracts.Enums.VaultId.Other, vaultKey),
                        "true",
                        StringComparison.OrdinalIgnoreCase);

                    virtualResults.Add(new SIOModels.PathExistsResult
                    {
                        Path = path,
                        Exists = isInstalled,
                        Type = "Virtual"
                    });
                }
                else
                {
                    // Duplicates are kept as they are and sent to the actor in request order.
                    filesystemPaths.Add(path);
                }
            }

            // Query actor for filesystem paths if any exist
            var fsResults = filesystemPaths.Count > 0
                ? (await _systemIOBridgeSupervisor.Ask<SIOActorMessages.CheckPathsExistResponse>(
                    new SIOActorMessages.CheckPathsExist(filesystemPaths),
                    TimeSpan.FromSeconds(_config.PathExistsTimeoutSeconds))).Results
                : [];

            // Combine results
            var results = new List<SIOModels.PathExistsResult>(fsResults.Count + virtualResults.Count);
            // Filesystem results come first, in the order the actor returns them, followed by the
            // virtual results. The response order can therefore differ from the request order: a
            // request for [a, pagesPlugin, b] yields the results for a and b before the result for
            // pagesPlugin, so clients should match results by Path.
            results.AddRange(fsResults);
            results.AddRange(virtualResults);

            // Success reports only that the batch was processed; whether each path exists is given
            // per entry in Results.
            var response = new SIOModels.PathExistsResponse
            {
                Success = true,
                ErrorMessage = null,
                Results = results
            };

            SendResponseToSender(
                wrapper,
                ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_PATH_EXISTS_RESPONSE,
                response);

            Logger.Debug("SIO_PATH_EXISTS completed: {Count} paths checked", results.Count);
            Logger.Info(WorkflowEnqueuedLogTemplate, "SIO path exists", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            // This also catches an Ask timeout from the supervisor. The reply then carries an
            // empty Results list, so any virtual results computed earlier are discarded.
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing SIO_PATH_EXISTS request - {Reason}, CorrelationId: {CorrelationId}", "SIO path exists", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");

            var errorResponse = new SIOModels.PathExistsResponse
            {
                Success = false,
                ErrorMessage = ex.Message,
                Results = []
            };

            SendResponseToSender(wrapper, ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_PATH_EXISTS_RESPONSE, errorResponse);
        }
        finally
        {
            // Always signal receiver that this was the last part of the message for the current event.
            // Regardless of any success or errors, this must be called.
            Sender.Tell(true);
        }
    }

    /// <summary>
    /// Handles SIO_COPY request - batch copies multiple items.
    /// </summary>
    private async Task HandleCopyAsync(ZeroMqMessageWrapper<SIOModels.CopyRequest> wrapper)
    {
        Logger.Info(WorkflowStartsLogTemplate, "SIO copy", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

        try
        {
            // Any failure from here on, including the Ask timeout, produces a CopyResponse with
            // Success false and no per-item results.
            var request = GetValidatedData(wrapper);

            // Derive elevation from actual destination paths, not client input
            // Client-provided RequiresElevation is ignored for security
            var serverDerivedElevation = DeriveElevationForPaths(request.Items.Select(i => i.Destination));

            // Both elevation values are logged so that a mismatch between the client's flag and
            // the server's decision is visible; only the server value is sent on.
            Logger.Debug("Processing SIO_COPY request: {Count} items, client elevation: {ClientElev}, server elevation: {ServerElev}",
                request.Items.Count, request.RequiresElevation, serverDerivedElevation);

            // Ask supervisor to copy items
            var actorRequest = new SIOActorMessages.CopyItems
            {
                RequiresElevation = serverDerivedElevation,
                Items = request.Items
            };

            // Items are forwarded exactly as received; only the elevation flag is replaced.
            var response = await _systemIOBridgeSupervisor.Ask<SIOActorMessages.CopyItemsResponse>(
                actorRequest,
                TimeSpan.FromSeconds(_config.CopyTimeoutSeconds));

            // Success is true even when some items failed; per-item outcomes are reported only in
            // Results.
            var responseModel = new SIOModels.CopyResponse
            {
                Success = true,
                ErrorMessage = null,
                Results = response.Results
            };

            SendResponseToSender(
                wrapper,
                ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_COPY_RESPONSE,
                responseModel);

            // This count is used only for the debug log and does not affect the response.
            var successCount = response.Results.Count(r => r.Success);
            Logger.Debug("SIO_COPY completed: {Success}/{Total} succeeded", successCount, response.Results.Count);
            Logger.Info(WorkflowEnqueuedLogTemplate, "SIO copy", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing SIO_COPY request - {Reason}, CorrelationId: {CorrelationId}", "SIO copy", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");

            var errorResponse = new SIOModels.CopyResponse
            {
                Success = false,
                ErrorMessage = ex.Message,
                Results = []
            };

            SendResponseToSender(wrapper, ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_COPY_RESPONSE, errorResponse);
        }
        finally
        {
            // Always signal receiver that this was the last part of the message for the current event.
            // Regardless of any success or errors, this must be called.
            Sender.Tell(true);
        }
    }

    /// <summary>
    /// Handles SIO_DELETE request - batch deletes multiple items.
    /// </summary>
    private async Task HandleDeleteAsync(ZeroMqMessageWrapper<SIOModels.DeleteRequest> wrapper)
    {
        Logger.Info(WorkflowStartsLogTemplate, "SIO delete", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

        try
        {
            // As with copy, everything after this point is covered by the catch, which replies
            // with Success false and an empty Results list.
            var request = GetValidatedData(wrapper);

            // Derive elevation from actual target paths, not client input
            var serverDerivedElevation = DeriveElevationForPaths(request.Items.Select(i => i.Path));

            Logger.Debug("Processing SIO_DELETE request: {Count} items, client elevation: {ClientElev}, server elevation: {ServerElev}",
                request.Items.Count, request.RequiresElevation, serverDerivedElevation);

            // Ask supervisor to delete items
            var actorRequest = new SIOActorMessages.DeleteItems
            {
                RequiresElevation = serverDerivedElevation,
                Items = request.Items
            };

            // The supervisor's DeleteItemsResponse results are passed through unchanged as the
            // response Results.
            var response = await _systemIOBridgeSupervisor.Ask<SIOActorMessages.DeleteItemsResponse>(
                actorRequest,
                TimeSpan.FromSeconds(_config.DeleteTimeoutSeconds));

            // Top-level Success means the Ask completed; individual delete failures appear only
            // inside Results.
            var responseModel = new SIOModels.DeleteResponse
            {
                Success = true,
                ErrorMessage = null,
                Results = response.Results
            };

            SendResponseToSender(
                wrapper,
                ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_DELETE_RESPONSE,
                responseModel);

            var successCount = response.Results.Count(r => r.Success);
            Logger.Debug("SIO_DELETE completed: {Success}/{Total} succeeded", successCount, response.Results.Count);
            Logger.Info(WorkflowEnqueuedLogTemplate, "SIO delete", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing SIO_DELETE request - {Reason}, CorrelationId: {CorrelationId}", "SIO delete", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");

            var errorResponse = new SIOModels.DeleteResponse
            {
                Success = false,
                ErrorMessage = ex.Message,
                Results = []
            };

            SendResponseToSender(wrapper, ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_DELETE_RESPONSE, errorResponse);
        }
        finally
        {
            // Always signal receiver that this was the last part of the message for the current event.
            // Regardless of any success or errors, this must be called.
            Sender.Tell(true);
        }
    }

    /// <summary>
    /// Handles SIO_PLUGIN_INSTALL - resolves plugin paths, composes CopyItems ask, merges results.
    /// </summary>
    private async Task HandlePluginInstallAsync(ZeroMqMessageWrapper<SIOModels.PluginInstallRequest> wrapper)
    {
        Logger.Info(WorkflowStartsLogTemplate, "SIO plugin install", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

        try
        {
            var request = GetValidatedData(wrapper);

            // This check comes after validation, so an invalid payload is reported with its own
            // message even when no resolver is configured. The finally block still tells Sender
            // true after this return.
            if (_pluginPathResolver is null)
            {
                SendPluginErrorResponse(wrapper, ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_PLUGIN_INSTALL_RESPONSE,
                    "Plugin path resolver not configured");
                return;
            }

            Logger.Debug("Processing SIO_PLUGIN_INSTALL: {Count} apps, panels: {Panels}",
                request.Apps.Count, request.IncludePanels);

            // The resolver supplies the copy items, one metadata entry per reported result, and
            // the elevation flag; DeriveElevationForPaths is not used for plugins.
            var (copyItems, metadata, requiresElevation) = _pluginPathResolver.BuildCopyItems(request.Apps, request.IncludePanels);

            // When nothing needs copying, the supervisor is skipped and the metadata alone becomes
            // the reply. An empty metadata list makes All return true, so that reply has Success
            // true.
            if (copyItems.Count == 0)
            {
                var allMetaSucceeded = metadata.All(m => m.Success);
                SendPluginResponse(wrapper, ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_PLUGIN_INSTALL_RESPONSE, metadata, allMetaSucceeded);
                return;
            }

            var actorRequest = new SIOActorMessages.CopyItems
            {
                RequiresElevation = requiresElevation,
                Items = copyItems
            };

            var response = await _systemIOBridgeSupervisor.Ask<SIOActorMessages.CopyItemsResponse>(
                actorRequest, TimeSpan.FromSeconds(_config.CopyTimeoutSeconds));

            // Copy results are paired with metadata by position, which is only correct if the
            // resolver emits one copy item per successful metadata entry, in the same order.
            var results = MergeInstallResults(metadata, response.Results);
            // Overall success requires every merged entry to succeed; a single failed app makes
            // the whole response Success false.
            var allSucceeded = results.All(r => r.Success);
            SendPluginResponse(wrapper, ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_PLUGIN_INSTALL_RESPONSE, results, allSucceeded);

            Logger.Debug("SIO_PLUGIN_INSTALL completed: {Success}/{Total}",
                results.Count(r => r.Success), results.Count);
            Logger.Info(WorkflowEnqueuedLogTemplate, "SIO plugin install", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing SIO_PLUGIN_INSTALL - {Reason}, CorrelationId: {CorrelationId}",
                "SIO plugin install", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
            SendPluginErrorResponse(wrapper, ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_PLUGIN_INSTALL_RESPONSE, ex.Message);
        }
        finally
        {
            Sender.Tell(true);
        }
    }

    /// <summary>
    /// Handles SIO_PLUGIN_UNINSTALL - resolves plugin paths, composes DeleteItems ask, merges results.
    /// </summary>
    private async Task HandlePluginUninstallAsync(ZeroMqMessageWrapper<SIOModels.PluginUninstallRequest> wrapper)
    {
        Logger.Info(WorkflowStartsLogTemplate, "SIO plugin uninstall", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

        try
        {
            var request = GetValidatedData(wrapper);

            // As in install, a missing resolver yields an error reply and an early return, and
            // Sender is still told true in finally.
            if (_pluginPathResolver is null)
            {
                SendPluginErrorResponse(wrapper, ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_PLUGIN_UNINSTALL_RESPONSE,
                    "Plugin path resolver not configured");
                return;
            }

            Logger.Debug("Processing SIO_PLUGIN_UNINSTALL: {Count} apps, panels: {Panels}",
                request.Apps.Count, request.IncludePanels);

            // This returns delete items, per-app metadata and the elevation flag computed by the
            // resolver from its own paths.
            var (deleteItems, metadata, requiresElevation) = _pluginPathResolver.BuildDeleteItems(request.Apps, request.IncludePanels);

            // If no delete items were produced, the metadata is sent on its own without contacting
            // the supervisor; overall success is the conjunction of the metadata flags.
            if (deleteItems.Count == 0)
            {
                var allMetaSucceeded = metadata.All(m => m.Success);
                SendPluginResponse(wrapper, ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_PLUGIN_UNINSTALL_RESPONSE, metadata, allMetaSucceeded);
                return;
            }

            var actorRequest = new SIOActorMessages.DeleteItems
            {
                RequiresElevation = requiresElevation,
                Items = deleteItems
            };

            var response = await _systemIOBridgeSupervisor.Ask<SIOActorMessages.DeleteItemsResponse>(
                actorRequest, TimeSpan.FromSeconds(_config.DeleteTimeoutSeconds));

            // Delete results are consumed positionally against the successful metadata entries, so
            // their order must match the order of deleteItems.
            var results = MergeUninstallResults(metadata, response.Results);
            var allSucceeded = results.All(r => r.Success);
            SendPluginResponse(wrapper, ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_PLUGIN_UNINSTALL_RESPONSE, results, allSucceeded);

            Logger.Debug("SIO_PLUGIN_UNINSTALL completed: {Success}/{Total}",
                results.Count(r => r.Success), results.Count);
            Logger.Info(WorkflowEnqueuedLogTemplate, "SIO plugin uninstall", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing SIO_PLUGIN_UNINSTALL - {Reason}, CorrelationId: {CorrelationId}",
                "SIO plugin uninstall", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
            SendPluginErrorResponse(wrapper, ZeroMqResponseEvent.SYSTEM_IO_BRIDGE_PLUGIN_UNINSTALL_RESPONSE, ex.Message);
        }
        finally
        {
            Sender.Tell(true);
        }
    }

    /// <summary>
    /// ErrorMessage is left at its default here; the failure detail for each app travels in its
    /// PluginOperationResult.
    /// </summary>
    private void SendPluginResponse<T>(
        ZeroMqMessageWrapper<T> wrapper,
        ZeroMqResponseEvent responseEvent,
        List<SIOModels.PluginOperationResult> results,
        bool success) where T : class
    {
        var response = new SIOModels.PluginOperationResponse
        {
            Success = success,
            Results = results
        };

        SendResponseToSender(wrapper, responseEvent, response);
    }

    /// <summary>
    /// Used both when the resolver is missing and when an exception is caught; Results is always
    /// empty, so the client gets no per-app detail.
    /// </summary>
    private void SendPluginErrorResponse<T>(
        ZeroMqMessageWrapper<T> wrapper,
        ZeroMqResponseEvent responseEvent,
        string message) where T : class
    {
        var errorResponse = new SIOModels.PluginOperationResponse
        {
            Success = false,
            ErrorMessage = message,
            Results = []
        };

        SendResponseToSender(wrapper, responseEvent, errorResponse);
    }

    /// <summary>
    /// The method walks metadata in order. Entries that already failed are kept unchanged and
    /// consume no copy result. Each successful entry takes the next copy result's Success and Error
    /// through a record copy made with "with". Example: metadata [A ok, B failed, C ok] with copy
    /// results [r0, r1] gives A←r0, B unchanged, C←r1. If copy results run out, the remaining
    /// successful entries stay successful as they are; extra copy results are ignored.
    /// </summary>
    private static List<SIOModels.PluginOperationResult> MergeInstallResults(
        List<SIOModels.PluginOperationResult> metadata,
        List<SIOModels.CopyResult> copyResults)
    {
        var copyIndex = 0;
        var merged = new List<SIOModels.PluginOperationResult>();

        foreach (var meta in metadata)
        {
            if (!meta.Success)
            {
                merged.Add(meta);
                continue;
            }

            if (copyIndex < copyResults.Count)
            {
                var copy = copyResults[copyIndex++];
                merged.Add(meta with { Success = copy.Success, Error = copy.Error });
            }
            else
            {
                merged.Add(meta);
            }
        }

        return merged;
    }

    /// <summary>
    /// Mirrors MergeInstallResults for delete results. Failed metadata passes through without
    /// consuming a result, and each successful entry takes the next delete result's Success and
    /// Error. A shortage of delete results leaves the later entries as they are, and surplus
    /// results are dropped.
    /// </summary>
    private static List<SIOModels.PluginOperationResult> MergeUninstallResults(
        List<SIOModels.PluginOperationResult> metadata,
        List<SIOModels.DeleteResult> deleteResults)
    {
        var deleteIndex = 0;
        var merged = new List<SIOModels.PluginOperationResult>();

        foreach (var meta in metadata)
        {
            if (!meta.Success)
            {
                merged.Add(meta);
                continue;
            }

            if (deleteIndex < deleteResults.Count)
            {
                var delete = deleteResults[deleteIndex++];
                merged.Add(meta with { Success = delete.Success, Error = delete.Error });
            }
            else
            {
                merged.Add(meta);
            }
        }

        return merged;
    }

    /// <summary>
    /// Derives whether elevation is required based on the actual paths being accessed,
    /// ignoring the client-provided RequiresElevation flag and checking the paths against
    /// the current user's home directory.
    /// </summary>
    private static bool DeriveElevationForPaths(IEnumerable<string> paths)
    {
        // The home directory is that of the user running this process, not the requesting client,
        // so the same paths can produce a different elevation decision under another service
        // account.
        var userHome = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        var isWindows = OperatingSystem.IsWindows();
        // The decision rule itself lives in the helper; this method only supplies the home
        // directory and whether the host is running Windows.
        return SystemIOBridge.Core.Services.UserHomeElevationHelper.RequiresElevationForPaths(paths, userHome, isWindows);
    }
}
