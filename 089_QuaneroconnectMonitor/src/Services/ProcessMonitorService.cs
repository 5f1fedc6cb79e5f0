/*
 * Hosted background service that runs the monitor for the lifetime of the host. ExecuteAsync first
 * takes a single-instance lock and stops the whole application if another instance holds it or
 * acquisition fails. With the lock held, it optionally registers a logon task and runs a one-off
 * cleanup of the service when started with --logon. It then hands control to ConnectServiceMonitor
 * until cancellation or until the monitor ends. StopAsync releases the lock before the base class
 * cancels ExecuteAsync.
 */
using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.connectMonitor.Configuration.Options;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.SingleInstance;

namespace Quanero.connectMonitor.Services;

[SupportedOSPlatform("windows")]
public class ProcessMonitorService : BackgroundService
{
    private readonly ILogger<ProcessMonitorService> _logger;
    private readonly IHostApplicationLifetime _hostLifetime;
    private readonly ISingleInstanceManager _singleInstanceManager;
    private readonly ITaskSchedulerService _taskSchedulerService;
    private readonly TaskSchedulerConfigOptions _taskSchedulerConfig;
    private readonly IServiceProvider _serviceProvider;
    private readonly IEnvironmentWrapper _environmentWrapper;

    public ProcessMonitorService(
        ILogger<ProcessMonitorService> logger,
        IHostApplicationLifetime hostLifetime,
        ISingleInstanceFactory singleInstanceFactory,
        ITaskSchedulerService taskSchedulerService,
        IOptions<TaskSchedulerConfigOptions> taskSchedulerOptions,
        IServiceProvider serviceProvider,
        IEnvironmentWrapper environmentWrapper)
    {
        _logger = logger;
        _hostLifetime = hostLifetime;
        // The manager is created once here and disposed in StopAsync.
        _singleInstanceManager = singleInstanceFactory.CreateDefaultManager();
        _taskSchedulerService = taskSchedulerService;
        _taskSchedulerConfig = taskSchedulerOptions.Value;
        _serviceProvider = serviceProvider;
        _environmentWrapper = environmentWrapper;
    }

    protected override async Task ExecuteAsync(System.Threading.CancellationToken stoppingToken)
    {
        _logger.LogInformation("=========================================== Starting Connect Monitor ===================================================");

        // The service name and scope identify the lock, so a second monitor acquiring with the
        // same values is refused below.
        var options = new SingleInstanceOptions
        {
            ServiceName = "ConnectMonitor",
            Scope = InstanceScope.Global
        };

        var acquisition = _singleInstanceManager.Acquire(options);

        if (!acquisition.IsLockAcquired)
        {
            if (acquisition.IsOtherInstanceRunning)
            {
                _logger.LogWarning("Another instance of ConnectMonitor is already running. Exiting.");
            }
            else
            {
                _logger.LogWarning(acquisition.Error, "Failed to acquire single instance lock");
            }
            // Stopping the host still runs StopAsync, which skips the release because no lock is
            // held and disposes the manager.
            _hostLifetime.StopApplication();
            return;
        }

        _logger.LogInformation("Single instance lock acquired successfully");

        try
        {
            // Both steps run synchronously before monitoring starts, and the --logon cleanup
            // blocks until the service process it launched exits.
            SetupTaskScheduler();
            RunConnectServiceLogonCleanupIfPresentAsync();

            // The using declaration disposes the monitor when StartAsync returns or throws, which
            // kills a child process that is still running.
            using var monitor = _serviceProvider.GetRequiredService<ConnectServiceMonitor>();
            await monitor.StartAsync(stoppingToken);
        }
        catch (OperationCanceledException ex)
        {
            _logger.LogInformation(ex, "Monitor service cancelled");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Fatal error in monitor service");
        }
        finally
        {
            _logger.LogInformation("Monitor service stopping");
        }
    }

    private void SetupTaskScheduler()
    {
        if (!_taskSchedulerConfig.Enabled)
        {
            _logger.LogInformation("Task Scheduler registration is disabled");
            return;
        }

        _logger.LogInformation("Setting up Task Scheduler startup task");

        // Environment.ProcessPath can be null; in that case a fixed file name in the application
        // folder is used.
        var executablePath = Environment.ProcessPath
                          ?? System.IO.Path.Combine(AppContext.BaseDirectory, "TelviRio.exe");
        // The task passes --logon to this executable, so instances it starts take the cleanup path
        // in RunConnectServiceLogonCleanupIfPresentAsync.
        var registered = _taskSchedulerService.RegisterLogonTask(
            _taskSchedulerConfig.TaskName,
            executablePath,
            "Monitors and restarts PelleMexService when it exits",
            "--logon");

        if (registered)
        {
            _logger.LogInformation("Task Scheduler startup task registered successfully");
        }
        else
        {
            _logger.LogWarning("Failed to register Task Scheduler startup task");
        }
    }

    private void RunConnectServiceLogonCleanupIfPresentAsync()
    {
        // Requires an exact, case-sensitive match among the process's command-line arguments;
        // without the switch nothing happens.
        if (!_environmentWrapper.GetCommandLineArgs().Contains("--logon", StringComparer.Ordinal))
        {
            return;
        }

        var _monitorConfigOptions = _serviceProvider.GetRequiredService<IOptions<MonitorConfigOptions>>();
        var monitorConfig = _monitorConfigOptions.Value;
        var _processHelper = _serviceProvider.GetRequiredService<IProcessHelper>();

        _logger.LogInformation(
            "Monitor started with LogonSwitch, Running ConnectService logon cleanup once before monitoring with path: {ServicePath}",
            monitorConfig.ServicePath);

        // Runs the service executable itself with --logon. No working directory is passed here,
        // unlike the launches in ConnectServiceMonitor.
        var process = _processHelper.StartProcess(monitorConfig.ServicePath, ["--logon"]);

        if (process == null)
        {
            _logger.LogWarning("ConnectService logon cleanup process did not start.");
            return;
        }

        // Blocks this thread until the cleanup run exits, with no timeout.
        process.WaitForExit();

        _logger.LogInformation(
            "ConnectService logon cleanup process exited with code {ExitCode}",
            process.ExitCode);
    }

    public override async Task StopAsync(System.Threading.CancellationToken cancellationToken)
    {
        _logger.LogInformation("=========================================== Stopping Connect Monitor ===================================================");

        // Release runs only when the lock is held, since a failed acquisition in ExecuteAsync
        // leaves nothing to release.
        if (_singleInstanceManager.IsLockHeld)
        {
            _logger.LogInformation("Releasing single instance lock");
            _singleInstanceManager.Release();
        }

        _singleInstanceManager.Dispose();

        // The base call cancels the stopping token passed to ExecuteAsync and waits for that
        // method to finish.
        await base.StopAsync(cancellationToken);
    }
}
