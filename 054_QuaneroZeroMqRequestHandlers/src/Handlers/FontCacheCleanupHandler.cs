/*
 * Deletes font cache files and folders by asking a file-system bridge actor, then reports the
 * outcome to the requester as a FontCacheCleanupResponse. Both branches first pass their paths
 * through BuildDeleteItems, so only paths that exist on disk are sent. The Windows branch sends
 * every path in one mark-for-deletion-and-restart message and copies a single success flag into
 * each field of the reply. The other branch first asks for elevated deletion of system paths and
 * runs unelevated user deletion only if that step succeeds, so a system failure ends the request
 * early with its own reply. Every Ask to the bridge waits for at most the configured delete
 * timeout.
 */
using Akka.Actor;
using Microsoft.Extensions.Options;
using Quanero.FontCacheCleanup.Contracts.Models;
using Quanero.FontCacheCleanup.Core.Services;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.ActorMessages;
using Quanero.SystemIOBridge.Contracts.Config;
using Quanero.SystemIOBridge.Contracts.Models;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using System.IO.Abstractions;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// Handler for font cache cleanup requests. Sends paths to the System IO bridge supervisor for deletion.
/// On Windows: mark for deletion + restart via MarkForDeletionAndRestartItems.
/// On other platforms: system cache is deleted with elevation first, then user cache.
/// Sends FontCacheCleanupResponse back to the sender.
/// </summary>
public partial class FontCacheCleanupHandler : BaseZeroMqHandler
{
    /// <summary>
    /// Every request to this actor is an Ask that awaits a DeleteItemsResponse, whose Success flag
    /// and per-path Results drive each reply built here.
    /// </summary>
    private readonly IActorRef _systemIOBridgeSupervisor;
    private readonly IFontCachePathProvider _fontCachePathProvider;
    private readonly IGlobExpander _globExpander;
    private readonly IFileSystem _fileSystem;
    /// <summary>
    /// Read once in the constructor; its DeleteTimeoutSeconds bounds every Ask, so a value of 10
    /// makes each bridge call wait at most ten seconds.
    /// </summary>
    private readonly SystemIOBridgeConfig _config;
    private readonly ISystemInfo _systemInfo;

    public FontCacheCleanupHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        IActorRef systemIOBridgeSupervisor,
        IFontCachePathProvider fontCachePathProvider,
        IGlobExpander globExpander,
        IFileSystem fileSystem,
        IOptions<SystemIOBridgeConfig> config,
        ISystemInfo systemInfo)
        : base(jsonParser, zeroMqClient)
    {
        _systemIOBridgeSupervisor = systemIOBridgeSupervisor;
        _fontCachePathProvider = fontCachePathProvider;
        _globExpander = globExpander;
        _fileSystem = fileSystem;
        _config = config.Value;
        _systemInfo = systemInfo;
        // With ReceiveAsync the actor takes its next message only after the returned task
        // completes, so cleanup requests are handled one at a time.
        ReceiveAsync<ZeroMqMessageWrapper<FontCacheCleanupRequest>>(HandleFontCacheCleanupAsync);
    }

    /// <summary>
    /// Handles Windows font cache cleanup: mark files for deletion, then send restart message.
    /// </summary>
    private async Task HandleWindowsCleanupAsync(
        ZeroMqMessageWrapper<FontCacheCleanupRequest> wrapper,
        List<string> userPaths,
        List<string> systemPaths)
    {
        // User paths come first, then system paths; the capacity is set to their combined count.
        var allPaths = new List<string>(userPaths.Count + systemPaths.Count);
        allPaths.AddRange(userPaths);
        allPaths.AddRange(systemPaths);

        // Missing paths are dropped here, so three paths with one already gone yield two items.
        var items = BuildDeleteItems(allPaths);
        // These defaults stand when nothing exists to delete: no message goes to the bridge, and
        // the reply reports success with no errors and RestartIncluded false.
        bool allSuccess = true;
        var errors = new List<string>();
        bool restartIncluded = false;

        if (items.Count > 0)
        {
            var markForDeletionAndRestart = new MarkForDeletionAndRestartItems { Items = items };
            // If no reply arrives within the configured seconds, the awaited Ask throws instead of
            // returning, and nothing in this method catches it.
            var deleteResponse = await _systemIOBridgeSupervisor.Ask<DeleteItemsResponse>(markForDeletionAndRestart, TimeSpan.FromSeconds(_config.DeleteTimeoutSeconds));

            allSuccess = deleteResponse.Success;
            // Restart is reported as included only when the bridge says the whole batch succeeded.
            restartIncluded = deleteResponse.Success;
            // Only failed results that carry an Error are listed, so a failed batch can still
            // produce an empty list.
            errors = deleteResponse.Results
                .Where(r => !r.Success && r.Error != null)
                .Select(r => $"{r.Path}: {r.Error!.Message}")
                .ToList();

            Logger.Debug(
                "FontCacheCleanup (Windows): Mark-for-deletion+restart {Result}, {Failures} failures",
                allSuccess ? "succeeded" : "had failures",
                errors.Count);
        }

        // One combined batch has no user/system split, so both deletion flags mirror allSuccess,
        // every error (system paths included) goes into UserErrors, and SystemErrors stays null.
        var zmqResponse = new FontCacheCleanupResponse
        {
            Success = allSuccess,
            Partial = false,
            UserDeletionSuccess = allSuccess,
            SystemDeletionSuccess = allSuccess,
            UserErrors = errors.Count > 0 ? errors : null,
            SystemErrors = null,
            RestartIncluded = restartIncluded
        };

        SendResponseToSender(wrapper, ZeroMqResponseEvent.FontCacheCleanupCompleted, zmqResponse);

        Logger.Info("FontCacheCleanup (Windows): Completed. Success={Success}", allSuccess);
    }

    /// <summary>
    /// Handles Mac/Linux font cache cleanup: delete system cache files with elevation,
    /// then delete user cache files.
    /// Order: System → User
    /// </summary>
    private async Task HandleMacCleanupAsync(
        ZeroMqMessageWrapper<FontCacheCleanupRequest> wrapper,
        List<string> userPaths,
        List<string> systemPaths)
    {
        // Both lists are filtered before any deletion runs, so the existence of user paths is
        // judged before the system step.
        var userItems = BuildDeleteItems(userPaths);
        var systemItems = BuildDeleteItems(systemPaths);

        // System cache: delete immediately with elevation
        var (systemSuccess, systemErrors) = await DeleteSystemCacheItemsAsync(systemItems);

        // A system failure ends the request here, and the user items are never sent.
        if (!systemSuccess)
        {
            SendSystemDeletionFailureResponse(wrapper, systemErrors);
            return;
        }

        // User cache: delete without elevation
        var (userSuccess, userErrors) = await DeleteUserCacheItemsAsync(userItems);

        // Build Mac/Linux response
        bool overallSuccess = userSuccess && systemSuccess;
        // At this point systemSuccess is always true, so overallSuccess equals userSuccess and
        // Partial is true exactly when user deletion failed; for example, system succeeded and
        // user failed gives Success false and Partial true.
        bool isPartial = !userSuccess;

        var zmqResponse = new FontCacheCleanupResponse
        {
            Success = overallSuccess,
            Partial = isPartial,
            UserDeletionSuccess = userSuccess,
            SystemDeletionSuccess = systemSuccess,
            UserErrors = userErrors.Count > 0 ? userErrors : null,
            SystemErrors = systemErrors.Count > 0 ? systemErrors : null
        };
        SendResponseToSender(wrapper, ZeroMqResponseEvent.FontCacheCleanupCompleted, zmqResponse);
        Logger.Info("FontCacheCleanup: Completed. Success={Success}, Partial={Partial}", overallSuccess, isPartial);
    }

    /// <summary>
    /// Deletes system cache items using elevated UAC/sudo prompt.
    /// Returns success status and any error messages.
    /// </summary>
    private async Task<(bool Success, List<string> Errors)> DeleteSystemCacheItemsAsync(List<DeleteItem> systemItems)
    {
        // An empty list counts as success without contacting the bridge, which lets the flow go on
        // to user deletion.
        if (systemItems.Count == 0)
            return (true, new List<string>());

        var systemMessage = new DeleteItems
        {
            RequiresElevation = true,
            Items = systemItems
        };

        var systemResponse = await _systemIOBridgeSupervisor.Ask<DeleteItemsResponse>(systemMessage, TimeSpan.FromSeconds(_config.DeleteTimeoutSeconds));

        // Success comes straight from the bridge's batch flag, and the error list only adds
        // per-path detail.
        bool success = systemResponse.Success;
        var errors = systemResponse.Results
            .Where(r => !r.Success && r.Error != null)
            .Select(r => $"{r.Path}: {r.Error!.Message}")
            .ToList();

        Logger.Debug("FontCacheCleanup: System deletion {Result}, {Failures} failures",
            success ? "succeeded" : "had failures", errors.Count);

        return (success, errors);
    }

    /// <summary>
    /// Deletes user cache items without elevation.
    /// Returns success status and any error messages.
    /// </summary>
    private async Task<(bool Success, List<string> Errors)> DeleteUserCacheItemsAsync(List<DeleteItem> userItems)
    {
        // An empty list returns success without a bridge call.
        if (userItems.Count == 0)
            return (true, new List<string>());

        var userMessage = new DeleteItems
        {
            RequiresElevation = false,
            Items = userItems
        };

        var userResponse = await _systemIOBridgeSupervisor.Ask<DeleteItemsResponse>(userMessage, TimeSpan.FromSeconds(_config.DeleteTimeoutSeconds));

        bool success = userResponse.Success;
        var errors = userResponse.Results
         .Where(r => !r.Success && r.Error != null)
         .Select(r => $"{r.Path}: {r.Error!.Message}")
         .ToList();

        Logger.Debug("FontCacheCleanup: User deletion {Result}, {Failures} failures",
            success ? "succeeded" : "had failures", errors.Count);

        return (success, errors);
    }

    /// <summary>
    /// Sends error response when system deletion fails (does not delete user cache).
    /// </summary>
    private void SendSystemDeletionFailureResponse(
        ZeroMqMessageWrapper<FontCacheCleanupRequest> wrapper,
        List<string> systemErrors)
    {
        Logger.Warning("FontCacheCleanup: System deletion failed — skipping user cache cleanup");

        // The user flags report false even though user deletion was never attempted; Error carries
        // a fixed explanation, and only SystemErrors may hold per-path detail.
        var zmqResponse = new FontCacheCleanupResponse
        {
            Success = false,
            Partial = false,
            UserDeletionSuccess = false,
            SystemDeletionSuccess = false,
            UserErrors = null,
            SystemErrors = systemErrors.Count > 0 ? systemErrors : null,
            Error = "System cache cleanup failed. User cache cleanup was skipped."
        };

        SendResponseToSender(wrapper, ZeroMqResponseEvent.FontCacheCleanupCompleted, zmqResponse);
        Logger.Info("FontCacheCleanup: Completed. Success=false, Partial=false (system failed, user skipped)");
    }

    /// <summary>
    /// Builds DeleteItem list from string paths, filtering out non-existent paths.
    /// </summary>
    private List<DeleteItem> BuildDeleteItems(List<string> paths)
    {
        // A path is kept if it exists as a file or as a directory; nonexistent paths vanish
        // without an error entry, and duplicates are kept as given.
        return paths
            .Where(p => _fileSystem.File.Exists(p) || _fileSystem.Directory.Exists(p))
            .Select(p => new DeleteItem
            {
                Path = p,
                Recursive = _fileSystem.Directory.Exists(p)
            })
            .ToList();
    }
}
