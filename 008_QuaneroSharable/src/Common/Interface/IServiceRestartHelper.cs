/*
 * Restarts a named service through a caller-supplied delegate that starts it and yields its
 * Process, reporting the outcome as a bool.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Quanero.Sharable.Common.Interface;

public interface IServiceRestartHelper
{
    Task<bool> RestartServiceAsync(string serviceName, Func<Task<Process>> startService, CancellationToken cancellationToken);
}
