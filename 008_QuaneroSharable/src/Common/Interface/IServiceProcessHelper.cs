/*
 * Starts an ApplicationComponent as a process with output and exit handlers attached, and checks
 * asynchronously whether a process stays stable.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Threading.Tasks;

using Quanero.Sharable.ApplicationComponentProvider;

namespace Quanero.Sharable.Common.Interface;

public interface IServiceProcessHelper
{
    /// <summary>
    /// Async and cancellable, so a caller can abandon the stability check before it completes.
    /// </summary>
    Task<bool> IsServiceStable(Process process, int stableRunDurationMs, int minimumTimeToCheckStability, CancellationToken token);
    Process LaunchService(ApplicationComponent applicationComponent, DataReceivedEventHandler OutputDataReceivedHandler, EventHandler NotificationServiceExitEventHandler);
}
