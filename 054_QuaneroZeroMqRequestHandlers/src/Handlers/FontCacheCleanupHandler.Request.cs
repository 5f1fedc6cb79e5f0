using Quanero.FontCacheCleanup.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

public partial class FontCacheCleanupHandler
{
    /// <summary>
    /// Expands the configured user and system cache patterns into paths, then runs the platform's
    /// cleanup. A failure before or during the cleanup is answered with a failed
    /// FontCacheCleanupResponse carrying its message.
    /// </summary>
    private async Task HandleFontCacheCleanupAsync(ZeroMqMessageWrapper<FontCacheCleanupRequest> wrapper)
    {
        // "N/A" is logged when the request has no correlation id.
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Font cache cleanup", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        try
        {
            // Called only for its checks; the returned value is unused. Anything it throws gets
            // the failed response in the catch below.
            GetValidatedData(wrapper);

            // Distinct drops paths produced by more than one pattern. It compares strings exactly,
            // so paths differing only in case stay separate.
            var userPaths = _fontCachePathProvider.GetUserCachePatterns()
                .SelectMany(_globExpander.ExpandGlob).Distinct().ToList();
            var systemPaths = _fontCachePathProvider.GetSystemCachePatterns()
                .SelectMany(_globExpander.ExpandGlob).Distinct().ToList();

            Logger.Debug("FontCacheCleanup: {UserCount} user paths, {SystemCount} system paths",
                userPaths.Count, systemPaths.Count);

            // Every platform other than Windows takes the Mac cleanup.
            if (_systemInfo.Platform == Platform.Windows)
            {
                await HandleWindowsCleanupAsync(wrapper, userPaths, systemPaths);
            }
            else
            {
                await HandleMacCleanupAsync(wrapper, userPaths, systemPaths);
            }
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                "Font cache cleanup", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
            // The failure reuses the Completed event, and Success = false marks it as failed.
            SendResponseToSender(wrapper, ZeroMqResponseEvent.FontCacheCleanupCompleted, new FontCacheCleanupResponse
            {
                Success = false,
                Partial = false,
                UserDeletionSuccess = false,
                SystemDeletionSuccess = false,
                Error = ex.Message
            });
        }
    }
}
