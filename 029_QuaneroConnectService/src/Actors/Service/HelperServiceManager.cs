/*
 * Starts the helper service process through an external process supervisor actor when it receives
 * InitHelperService. It checks that the configured executable exists. It then asks the supervisor
 * to register it as a supervised process, started with daemon, socket and client-id arguments, and
 * only after registration succeeds asks the supervisor to start it. Each failing step replies
 * InitHelperServiceResponse with false and a reason and stops. Full success replies true, and any
 * exception replies false with the exception's message.
 */
using Akka.Actor;
using Akka.Event;
using static Quanero.ConnectService.Actors.Messages.HelperServiceManagerMessages;
using Quanero.ConnectService.Configuration.Options;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages.ExternalProcess;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Exceptions;
using Microsoft.Extensions.Options;

namespace Quanero.ConnectService.Actors.Service;

/// <summary>
/// Actor that manages the PelleMexPlusHelperService external process.
/// Responsible for registering and starting the helper service via the external process supervisor.
/// </summary>
public class HelperServiceManager : ReceiveActor
{
    /// <summary>
    /// The same id names the process at registration and in StartProcess, so both messages refer to
    /// one supervised entry.
    /// </summary>
    private const string HelperServiceId = "PelleMexPlusHelperService";
    
    private readonly IActorRef _externalProcessSupervisor;
    private readonly IFileSystemHelper _fileSystemHelper;
    /// <summary>
    /// The options value is read once at construction, so the configured path and client id stay
    /// fixed for this actor's lifetime.
    /// </summary>
    private readonly HelperServiceConfigOptions _config;
    private readonly ILoggingAdapter _logger = Context.GetLogger();

    public HelperServiceManager(
        IFileSystemHelper fileSystemHelper,
        IOptions<HelperServiceConfigOptions> options,
        IActorRef externalProcessSupervisor)
    {
        _externalProcessSupervisor = externalProcessSupervisor;
        _fileSystemHelper = fileSystemHelper;
        _config = options.Value;

        // In Akka.NET, ReceiveAsync suspends the mailbox until the task finishes, so init requests
        // run one at a time. Sender also still names the requester after the awaits.
        ReceiveAsync<InitHelperService>(HandleInitHelperServiceAsync);
    }

    private async Task HandleInitHelperServiceAsync(InitHelperService msg)
    {
        try
        {
            var executablePath = _config.ExecutablePath;
            var clientId = _config.ClientId;
            var socketPath = msg.SocketPath;

            _logger.Info(
                "Initializing HelperService. ExecutablePath: {0}, ClientId: {1}, SocketPath: {2}",
                executablePath,
                clientId,
                socketPath);

            // The check goes through the file system abstraction, so a missing file gets a clear
            // error before the supervisor is ever involved.
            if (!_fileSystemHelper.FileSystem.File.Exists(executablePath))
            {
                var error = $"HelperService executable not found at: {executablePath}";
                Sender.Tell(new InitHelperServiceResponse(false, error));
                return;
            }

            // Build registration config: the helper connects to the router at socketPath as clientId
            var arguments = new List<string> { "--daemon", "--socket", socketPath, "--client-id", clientId };

            // Set working directory to the executable's directory
            var workingDir = Path.GetDirectoryName(executablePath);

            var registerConfig = ManagedProcessConfig.CreateDefault(
                HelperServiceId,
                executablePath,
                arguments,
                ProcessManagementMode.Supervised,
                workingDir,
                false);
           
            // Register with the process supervisor
            var registerResponse = await _externalProcessSupervisor.Ask<RegisterManagedProcessResponse>(
                new RegisterManagedProcess(registerConfig),
                timeout: null);

            // Start is only attempted after registration succeeds, because StartProcess refers to
            // the id that registration created.
            if (!registerResponse.Success)
            {
                var error = $"Failed to register HelperService: {registerResponse.ErrorMessage}";
                Sender.Tell(new InitHelperServiceResponse(false, error));
                return;
            }

            // Start the process
            var startResponse = await _externalProcessSupervisor.Ask<StartProcessResponse>(
                new StartProcess(HelperServiceId),
                timeout: null);

            if (!startResponse.Success)
            {
                var error = $"Failed to start HelperService: {startResponse.ErrorMessage}";
                Sender.Tell(new InitHelperServiceResponse(false, error));
                return;
            }

            _logger.Info("HelperService started successfully. Status: {0}", startResponse.Status);
            Sender.Tell(new InitHelperServiceResponse(true));
        }
        catch (Exception ex)
        {
            // This also covers failures of the Ask calls themselves. The reply then carries only
            // the exception's message, with no stack.
            Sender.Tell(new InitHelperServiceResponse(false, ex.Message));
        }
    }
}
