/*
 * Keeps the executable at ServicePath running and restarts it with exponential backoff whenever it
 * exits. StartAsync checks that the executable exists, optionally launches an updater, and
 * terminates processes already running under the service's file name, then enters MonitorLoop.
 * Each exit counts as a restart attempt unless the process ran longer than the stable threshold,
 * which resets the counter to zero. DelayBeforeRetry also reads _restartAttempts, so each counted
 * exit lengthens the next wait. Dispose kills the child if it is still running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.connectMonitor.Configuration.Options;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.connectMonitor.Services;

/// <summary>
/// Monitors and manages the ConnectService process, restarting it when it exits.
/// </summary>
public sealed class ConnectServiceMonitor : IDisposable
{
    private readonly MonitorConfigOptions _config;
    private readonly ILogger<ConnectServiceMonitor> _logger;
    private readonly IProcessHelper _processHelper;
    private readonly IFileSystemHelper _fileSystemHelper;
    private readonly CancellationTokenSource _cts;

    /// <summary>
    /// Null before the first launch and after Dispose; otherwise holds the latest process handed
    /// back by the process helper.
    /// </summary>
    private IProcess? _managedProcess;
    /// <summary>
    /// Counts exits since the last stable run. The loop compares it with MaxRetryAttempts, and it
    /// is the exponent of the backoff delay.
    /// </summary>
    private int _restartAttempts;
    private bool _isDisposed;

    public ConnectServiceMonitor(
        IOptions<MonitorConfigOptions> configOptions,
        ILogger<ConnectServiceMonitor> logger,
        IProcessHelper processHelper,
        IFileSystemHelper fileSystemHelper)
    {
        _config = configOptions.Value;
        _logger = logger;
        _processHelper = processHelper;
        _fileSystemHelper = fileSystemHelper;
        _cts = new CancellationTokenSource();
    }

    /// <summary>
    /// Starts the monitoring loop for ConnectService.
    /// </summary>
    public async Task StartAsync(CancellationToken cancellationToken)
    {
        _logger.LogInformation("Starting ConnectService monitoring");
        _logger.LogInformation("Service path: {ServicePath}", _config.ServicePath);

        // A missing service executable is fatal: the exception reaches the caller before the
        // updater is launched or any process is killed.
        if (!_fileSystemHelper.FileSystem.File.Exists(_config.ServicePath))
        {
            throw new FileNotFoundException($"ConnectService executable not found at: {_config.ServicePath}");
        }

        LaunchUpdaterService();
        // Runs after the updater launch and before the first start, so an instance left from an
        // earlier run does not run alongside the managed one. Failures here are logged, not
        // thrown.
        KillExistingProcesses();

        await MonitorLoop(cancellationToken);
    }

    private async Task MonitorLoop(CancellationToken cancellationToken)
    {
        // Allows MaxRetryAttempts + 1 counted exits. For example, with a maximum of 3, exits
        // counted as 1, 2 and 3 each lead to a restart, and the fourth ends the loop at the check
        // below.
        while (!cancellationToken.IsCancellationRequested && _restartAttempts <= _config.MaxRetryAttempts)
        {
            try
            {
                var started = StartProcess();

                if (!started)
                {
                    _logger.LogError("Failed to start ConnectService");
                    // A failed start leaves _restartAttempts unchanged, so this wait has the same
                    // length as the previous one.
                    await DelayBeforeRetry(cancellationToken);
                    continue;
                }

                var lastSuccessfulStart = DateTime.UtcNow;
                _logger.LogInformation("ConnectService started successfully (PID: {ProcessId})", _managedProcess?.Id);

                await WaitForProcessExit(cancellationToken);

                // Uptime is measured from the successful start. With ResetRetryAfterStableMinutes
                // of 10, a process that ran 12 minutes resets the counter to 0, while one that ran
                // 2 minutes adds one attempt.
                if (DateTime.UtcNow - lastSuccessfulStart > TimeSpan.FromMinutes(_config.ResetRetryAfterStableMinutes))
                {
                    _logger.LogInformation("Process was stable for {Minutes} minutes. Resetting retry counter.",
                        _config.ResetRetryAfterStableMinutes);
                    _restartAttempts = 0;
                }
                else
                {
                    _restartAttempts++;
                }

                if (_restartAttempts > _config.MaxRetryAttempts)
                {
                    _logger.LogError("Max restart attempts ({MaxAttempts}) exceeded. Stopping monitor.", _config.MaxRetryAttempts);
                    break;
                }

                _logger.LogWarning("ConnectService exited. Restart attempt {Attempt}/{MaxAttempts}",
                    _restartAttempts, _config.MaxRetryAttempts);
                await DelayBeforeRetry(cancellationToken);
            }
            catch (OperationCanceledException ex)
            {
                _logger.LogInformation(ex, "Monitor loop cancelled");
                break;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error in monitor loop");
                // This delay can itself throw OperationCanceledException, which this loop does not
                // catch, so it propagates out of StartAsync.
                await DelayBeforeRetry(cancellationToken);
            }
        }

        _logger.LogInformation("Monitor loop ended");
    }

    private bool StartProcess()
    {
        try
        {
            // The service runs with its own folder as working directory, so relative paths it uses
            // resolve beside its executable.
            var workingDir = Path.GetDirectoryName(_config.ServicePath);
            _managedProcess = _processHelper.StartProcess(_config.ServicePath, new List<string>(), workingDir);
            // Returns false both when the helper returns no process and when it throws, and
            // MonitorLoop handles both cases alike.
            return _managedProcess != null;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to start process");
            return false;
        }
    }

    private async Task WaitForProcessExit(CancellationToken cancellationToken)
    {
        if (_managedProcess == null)
        {
            return;
        }

        await _managedProcess.WaitForExitAsync(cancellationToken);
    }

    private async Task DelayBeforeRetry(CancellationToken cancellationToken)
    {
        var baseDelay = _config.BaseDelaySeconds;
        var maxDelay = _config.MaxDelaySeconds;
        // Doubles with each counted attempt and is capped at MaxDelaySeconds. With base 5 and max
        // 60, attempts 0, 1, 2 and 3 wait 5, 10, 20 and 40 seconds, and attempt 4 waits 60 instead
        // of 80.
        var backoffDelay = Math.Min(baseDelay * Math.Pow(2, _restartAttempts), maxDelay);
        _logger.LogInformation("Waiting {Delay} seconds before retry...", backoffDelay);
        // Cancellation ends the wait early by throwing OperationCanceledException.
        await Task.Delay(TimeSpan.FromSeconds(backoffDelay), cancellationToken);
    }

    /// <summary>
    /// The updater's process handle is not kept. An empty path, a missing file or a launch error is
    /// logged, and the monitor continues.
    /// </summary>
    private void LaunchUpdaterService()
    {
        if (string.IsNullOrEmpty(_config.UpdaterPath))
        {
            _logger.LogInformation("Updater path not configured, skipping updater launch");
            return;
        }

        try
        {
            if (!_fileSystemHelper.FileSystem.File.Exists(_config.UpdaterPath))
            {
                _logger.LogWarning("Updater executable not found at: {UpdaterPath}, skipping updater launch",
                    _config.UpdaterPath);
                return;
            }

            var workingDir = Path.GetDirectoryName(_config.UpdaterPath)!;
            _logger.LogInformation("Launching updater service: {UpdaterPath}", _config.UpdaterPath);
            _processHelper.StartProcess(_config.UpdaterPath, new List<string>(), workingDir);
            _logger.LogInformation("Updater service launched successfully");
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Failed to launch updater service, continuing with monitor");
        }
    }

    private void KillExistingProcesses()
    {
        try
        {
            // Matching uses the file name without directory or extension, so a ServicePath ending
            // in Svc.exe looks for processes named Svc.
            var processName = Path.GetFileNameWithoutExtension(_config.ServicePath);
            _logger.LogInformation("Checking for existing {ProcessName} processes", processName);
            var (killedCount, failedCount) = _processHelper.KillProcessesByExactName(processName);

            if (killedCount == 0 && failedCount == 0)
            {
                _logger.LogInformation("No existing {ProcessName} process found", processName);
                return;
            }

            if (killedCount > 0)
            {
                _logger.LogInformation("Successfully terminated {Count} {ProcessName} process(es)", killedCount, processName);
            }

            if (failedCount > 0)
            {
                _logger.LogWarning("Failed to terminate {Count} {ProcessName} process(es)", failedCount, processName);
            }
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Error while checking/killing existing ConnectService");
        }
    }

    /// <summary>
    /// Disposes managed ConnectService resources.
    /// </summary>
    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Guarded by _isDisposed, so repeated calls do nothing.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (_isDisposed)
        {
            return;
        }

        if (disposing)
        {
            _logger.LogInformation("Disposing ConnectServiceMonitor");
            _cts.Cancel();

            // Kill runs only if the process has not already exited. An error while terminating is
            // logged, so the cancellation source is still disposed and the flag set.
            if (_managedProcess != null && !_managedProcess.HasExited)
            {
                try
                {
                    _logger.LogInformation("Terminating managed process (PID: {ProcessId})", _managedProcess.Id);
                    _managedProcess.Kill();
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, "Error terminating managed process");
                }
            }

            _managedProcess = null;

            _cts.Dispose();
        }

        _isDisposed = true;
    }
}
