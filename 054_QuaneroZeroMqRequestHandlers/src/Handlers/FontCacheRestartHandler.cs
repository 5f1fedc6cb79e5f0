/// <summary>
/// Handler for font cache restart requests.
/// Executes the restart command with elevated permissions via UAC/sudo.
/// </summary>
using Microsoft.Extensions.Options;
using Quanero.FontCacheCleanup.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Models;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// Runs a platform-specific reboot command through the elevation prompt executor and sends a
/// FontCacheRestartResponse to the sender when it fails.
/// </summary>
public class FontCacheRestartHandler : BaseZeroMqHandler
{
    /// <summary>
    /// ExecAsync returns a result whose ExitCode decides between the failure reply and the success
    /// path.
    /// </summary>
    private readonly ISudoPromptExecutor _sudoPromptExecutor;
    private readonly ISystemInfo _systemInfo;

    public FontCacheRestartHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        ISudoPromptExecutor sudoPromptExecutor,
        ISystemInfo systemInfo)
        : base(jsonParser, zeroMqClient)
    {
        _sudoPromptExecutor = sudoPromptExecutor;
        _systemInfo = systemInfo;
        // ReceiveAsync holds the next message until this handler's task finishes, including the
        // acknowledgement in the finally block.
        ReceiveAsync<ZeroMqMessageWrapper<FontCacheRestartRequest>>(HandleFontCacheRestartAsync);
    }

    private async Task HandleFontCacheRestartAsync(ZeroMqMessageWrapper<FontCacheRestartRequest> wrapper)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Font cache restart", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        try
        {
            var validated = GetValidatedData(wrapper);

            // Platform-specific restart commands
            string restartCommand = _systemInfo.Platform == Platform.Windows
                ? "shutdown /r /f /t 0"
                : "shutdown -r now";

            // The name and icon path are fixed values shown by the elevation prompt and do not
            // depend on the request.
            var sudoOptions = new SudoOptions
            {
                Name = "Sample Font App",
                Icns = "/Applications/Sample Font App/Sample Font App.app/Contents/Resources/electron.icns"
            };

            Logger.Info("FontCacheRestart: Initiating system restart ({Platform})", _systemInfo.Platform);
            // Any platform other than Windows gets the Unix-style shutdown command.
            var result = await _sudoPromptExecutor.ExecAsync(restartCommand, sudoOptions);

            // Only a zero exit code counts as accepted; any other value sends a failure reply
            // whose Error embeds Stderr.
            if (result.ExitCode != 0)
            {
                Logger.Error("FontCacheRestart: Restart command failed with exit code {ExitCode}: {Stderr}, correlationId: {CorrelationId}",
                    result.ExitCode, result.Stderr, wrapper.Context.CorrelationId ?? "N/A");

                var errorZmqResponse = new FontCacheRestartResponse
                {
                    Success = false,
                    Error = $"Restart command failed: {result.Stderr}"
                };
                SendResponseToSender(wrapper, ZeroMqResponseEvent.FontCacheRestartCompleted, errorZmqResponse);
                // The finally block still runs after this return, so the sender also gets the true
                // acknowledgement.
                return;
            }

            // On success no FontCacheRestartResponse is sent; the only reply is the
            // acknowledgement from the finally block.
            Logger.Info("FontCacheRestart: Restart command accepted, system will reboot shortly, CorrelationId: {CorrelationId}",
                wrapper.Context.CorrelationId ?? "N/A");

            Logger.Info("Workflow {WorkflowName} processed at {Timestamp}, CorrelationId: {CorrelationId}",
                "Font cache restart", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (InvalidOperationException ex) when (ex.Message.Contains("User did not grant permission"))
        {
            // The filter matches only an InvalidOperationException whose message contains the
            // denial text; any other InvalidOperationException falls through to the general catch
            // below.
            Logger.Warning("FontCacheRestart: User denied elevation for restart, CorrelationId: {CorrelationId}", wrapper.Context.CorrelationId ?? "N/A");

            var denyZmqResponse = new FontCacheRestartResponse
            {
                Success = false,
                Error = "User denied restart permission"
            };
            SendResponseToSender(wrapper, ZeroMqResponseEvent.FontCacheRestartCompleted, denyZmqResponse);
        }
        catch (TimeoutException ex)
        {
            // Timeouts get their own fixed Error text, so this catch must stay above the general
            // Exception catch.
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Elevation prompt timed out - {Reason}, CorrelationId: {CorrelationId}",
                "Font cache restart", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");

            var timeoutZmqResponse = new FontCacheRestartResponse
            {
                Success = false,
                Error = "Restart elevation prompt timed out"
            };
            SendResponseToSender(wrapper, ZeroMqResponseEvent.FontCacheRestartCompleted, timeoutZmqResponse);
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error executing restart command - {Reason}, CorrelationId: {CorrelationId}",
                "Font cache restart", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");

            // Any other failure forwards the exception message unchanged as the Error text.
            var errorZmqResponse = new FontCacheRestartResponse
            {
                Success = false,
                Error = ex.Message
            };
            SendResponseToSender(wrapper, ZeroMqResponseEvent.FontCacheRestartCompleted, errorZmqResponse);
        }
        finally
        {
            // Runs after the success path, the failure reply and each catch, so the asking actor
            // receives true even when the restart failed; the value signals completion, not
            // success.
            Sender.Tell(true, Self);
        }
    }
}
