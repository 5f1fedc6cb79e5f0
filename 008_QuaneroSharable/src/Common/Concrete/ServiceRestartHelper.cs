using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.DataModal.Configurations.ServiceRestart;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Concrete;

/// <summary>
/// Launches a helper component with its output and exit handlers, and tells whether a launched
/// process keeps running.
/// </summary>
public class ServiceProcessHelper : IServiceProcessHelper
{
    private readonly IApplicationComponentProvider applicationComponentProvider;
    private readonly IQuaneroProcessHelper processHelper;

    public ServiceProcessHelper(IApplicationComponentProvider applicationComponentProvider, IQuaneroProcessHelper processHelper)
    {
        this.applicationComponentProvider = applicationComponentProvider;
        this.processHelper = processHelper;
    }

    public Process LaunchService(ApplicationComponent applicationComponent, DataReceivedEventHandler OutputDataReceivedHandler, EventHandler NotificationServiceExitEventHandler)
    {
        // The path comes from the component provider, and the process starts with no arguments.
        var path = applicationComponentProvider.GetComponentInfo(applicationComponent).Path;
        return processHelper.RunProcessWithDataReceivedCallback(path, Array.Empty<string>(), OutputDataReceivedHandler, NotificationServiceExitEventHandler);
    }

    /// <summary>
    /// Checks every minimumTimeToCheckStability milliseconds that the process still runs, until it
    /// has run for stableRunDurationMs; an exit (or a missing process) in that time is unstable.
    /// </summary>
    public async Task<bool> IsServiceStable(Process process, int stableRunDurationMs, int minimumTimeToCheckStability, CancellationToken token)
    {
        // An interval of 0 or less is raised to 1 ms, so the loop always pauses between checks.
        var interval = Math.Max(1, minimumTimeToCheckStability);
        var watch = Stopwatch.StartNew();
        while (true)
        {
            if (process == null || process.HasExited) return false;
            // Exit is checked before elapsed time, so a process that dies right at the mark still
            // counts as unstable.
            if (watch.ElapsedMilliseconds >= stableRunDurationMs) return true;
            // Cancellation throws here; RestartServiceAsync turns it into false.
            await Task.Delay(interval, token);
        }
    }
}

/// <summary>
/// Starts a service and retries, with a growing pause, until it runs stably or the attempts are
/// used up.
/// </summary>
public class ServiceRestartHelper : IServiceRestartHelper
{
    private readonly RestartStartegy strategy;
    private readonly RestartConfigOptions configOptions;
    private readonly IServiceProcessHelper serviceProcessHelper;

    public ServiceRestartHelper(RestartStartegy strategy, RestartConfigOptions configOptions, IServiceProcessHelper serviceProcessHelper)
    {
        this.strategy = strategy;
        // Missing options fall back to the RestartConfigOptions defaults.
        this.configOptions = configOptions ?? new RestartConfigOptions();
        this.serviceProcessHelper = serviceProcessHelper;
    }

    public async Task<bool> RestartServiceAsync(string serviceName, Func<Task<Process>> startService, CancellationToken cancellationToken)
    {
        // A MaxRetryCount of 0 or less makes no attempt and returns false.
        for (var attempt = 1; attempt <= configOptions.MaxRetryCount; attempt++)
        {
            try
            {
                var process = await startService();
                if (await serviceProcessHelper.IsServiceStable(process, configOptions.StableRunDurationInMs, configOptions.MinimumTimeToCheckStabilityInMs, cancellationToken))
                {
                    return true;
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation, from the launch or the stability wait, ends all retries at once
                // instead of counting as a failed attempt.
                return false;
            }
            catch (Exception)
            {
                // A failed launch counts as an unsuccessful attempt.
            }

            // No pause after the last attempt.
            if (attempt == configOptions.MaxRetryCount) break;
            try
            {
                await Task.Delay(GetDelay(attempt), cancellationToken);
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }
        return false;
    }

    private TimeSpan GetDelay(int attempt)
    {
        // Pause after attempt n: exponential gives Initial × 2^(n-1), e.g. 1000, 2000, 4000 ms;
        // any other strategy gives Initial × n, e.g. 1000, 2000, 3000 ms.
        var delay = strategy switch
        {
            RestartStartegy.EXPONENTIAL => configOptions.InitialDelayInMs * Math.Pow(2, attempt - 1),
            _ => (double)configOptions.InitialDelayInMs * attempt
        };
        return TimeSpan.FromMilliseconds(delay);
    }
}

public class ServiceRestartHelperFactory : IServiceRestartHelperFactory
{
    private readonly IServiceProcessHelper serviceProcessHelper;

    public ServiceRestartHelperFactory(IServiceProcessHelper serviceProcessHelper)
    {
        this.serviceProcessHelper = serviceProcessHelper;
    }

    public IServiceRestartHelper Create(RestartStartegy strategy, RestartConfigOptions configOptions)
    {
        // Each call builds a new helper, all sharing the one process helper.
        return new ServiceRestartHelper(strategy, configOptions, serviceProcessHelper);
    }
}
