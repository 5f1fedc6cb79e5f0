/*
 * Holds the shared process execution and process-listing logic behind IProcessHelper; the shell
 * command runner, owner lookup and elevated execution are left to platform subclasses. Synchronous
 * ExecProcess and asynchronous ExecProcessAsync both funnel into ExecuteAndReadAsync, which starts
 * the process, drains both output streams and returns exit code, stdout and stderr.
 * ExecCommandStrict turns a subclass's ExecCommand result into trimmed stdout or an exception. The
 * listing and killing helpers query System.Diagnostics.Process and filter by name or owner, and
 * the logger is the only instance state, set by the protected constructor.
 */
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts;
using Quanero.Shareable.Contracts.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Quanero.Shareable.Core.Wrappers
{
    public abstract class ProcessHelperBase : IProcessHelper
    {
        /// <summary>
        /// Used by StartProcess and the bulk listing and killing helpers, which log their errors
        /// instead of throwing them.
        /// </summary>
        private readonly ILogger<ProcessHelperBase> _logger;

        public abstract (int Code, string Std, string Error) ExecCommand(string command);

        /// <summary>
        /// Any stderr text counts as failure even when the exit code is 0. The exception message is
        /// the stderr text when present; otherwise it names the command and its code, for example
        /// "Command 'x' exited with exit code 2". Surrounding whitespace, including a trailing
        /// newline, is trimmed from the returned stdout.
        /// </summary>
        public string ExecCommandStrict(string command)
        {
            var (exitCode, output, error) = ExecCommand(command);
            if (exitCode != 0 || !string.IsNullOrEmpty(error))
                throw new InvalidOperationException(string.IsNullOrEmpty(error)
                    ? $"Command '{command}' exited with exit code {exitCode}"
                    : error);
            return output.Trim();
        }

        public abstract string GetProcessOwner(int processId);

        public IProcess GetCurrentProcess()
        {
            return new ProcessWrapper(Process.GetCurrentProcess());
        }

        public IProcess GetProcessById(int processId)
        {
            return new ProcessWrapper(Process.GetProcessById(processId));
        }

        /// <summary>
        /// Redirecting output requires UseShellExecute to be off. An empty WorkingDirectory makes
        /// the child start in the caller's current directory.
        /// </summary>
        private static ProcessStartInfo CreateStartInfo(string filePath, string? workingDirectory = null)
        {
            return new ProcessStartInfo
            {
                FileName = filePath,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = workingDirectory ?? string.Empty
            };
        }

        /// <summary>
        /// Runs the process, drains stdout/stderr, and waits asynchronously.
        /// Stream reads are started before WaitForExitAsync, avoiding deadlocks on
        /// full pipe buffers. On cancellation, the process is killed and the
        /// OperationCanceledException propagates.
        /// </summary>
        private static async Task<(int exitCode, string output, string error)> ExecuteAndReadAsync(
            ProcessStartInfo startInfo,
            CancellationToken cancellationToken = default)
        {
            // Process.Start returns null when no new process was started, and that case is
            // reported as a failure naming the executable.
            using var process = Process.Start(startInfo)
                ?? throw new InvalidOperationException("Failed to start process: " + startInfo.FileName);

            // Drain both streams BEFORE WaitForExitAsync to prevent deadlock
            // when output exceeds the pipe buffer and the child blocks on write.
            var stdoutTask = process.StandardOutput.ReadToEndAsync(cancellationToken);
            var stderrTask = process.StandardError.ReadToEndAsync(cancellationToken);

            try
            {
                await process.WaitForExitAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Killing is best effort: an exception from Kill, for instance because the process
                // already exited, is swallowed so that the original cancellation is what
                // propagates.
                try { process.Kill(entireProcessTree: true); } catch { }
                throw;
            }

            // The exit code is read only after the wait completes. The stream tasks finish once
            // the child closes its pipes, so awaiting them afterwards returns the full text.
            int exitCode = process.ExitCode;
            string output = await stdoutTask.ConfigureAwait(false);
            string error = await stderrTask.ConfigureAwait(false);
            return (exitCode, output, error);
        }

        /// <summary>
        /// Fire-and-forget start: the caller gets a wrapper around the running process, or null
        /// once a start failure has been logged.
        /// </summary>
        public IProcess? StartProcess(string filePath, IList<string> arguments, string? workingDirectory = null)
        {
            var processStartInfo = CreateStartInfo(filePath, workingDirectory);
            // Each argument is passed separately through ArgumentList, so one containing spaces
            // stays a single argument.
            foreach (var arg in arguments) processStartInfo.ArgumentList.Add(arg);

            try
            {
                // EnableRaisingEvents lets the Exited event fire for whoever holds the wrapper.
                // The Process is handed to the wrapper without being disposed here.
                var process = new Process
                {
                    StartInfo = processStartInfo,
                    EnableRaisingEvents = true
                };
                process.Start();
                // Intentionally no WaitForExitAsync here — this is the fire-and-forget
                // spawn path.
                return new ProcessWrapper(process);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error while starting process");
                return null;
            }
        }

        public (int Code, string Std, string Error) ExecProcess(string filePath, string arguments)
        {
            var processStartInfo = CreateStartInfo(filePath);
            // Arguments is one flat string that .NET splits into argv, so callers do their own
            // quoting.
            processStartInfo.Arguments = arguments;

            // Blocks on the async path without cancellation; GetAwaiter().GetResult() rethrows the
            // original exception rather than an AggregateException.
            return ExecuteAndReadAsync(processStartInfo).GetAwaiter().GetResult();
        }

        public async Task<(int Code, string Std, string Error)> ExecProcessAsync(
            string filePath,
            IList<string> arguments,
            string? workingDirectory = null,
            CancellationToken cancellationToken = default)
        {
            var processStartInfo = CreateStartInfo(filePath, workingDirectory);
            // Populate ArgumentList for safe quoting.
            foreach (var arg in arguments) processStartInfo.ArgumentList.Add(arg);

            // On cancellation, ExecuteAndReadAsync kills the child's process tree and the
            // OperationCanceledException reaches the caller.
            return await ExecuteAndReadAsync(processStartInfo, cancellationToken);
        }

        public void KillProcessWithName(string processName, string userName)
        {
            // The calling process is never killed, even when it matches both the name and the
            // owner.
            var processId = Environment.ProcessId;
            foreach (var process in GetProcessesByName(processName, userName))
            {
                if (process.Id != processId)
                {
                    process.Kill();
                }
            }
        }

        /// <summary>
        /// An empty userName returns every process with that name; otherwise the owner of each
        /// process is looked up and compared. The returned Process objects are left to the caller.
        /// </summary>
        public virtual Process[] GetProcessesByName(string processName, string userName)
        {
            var processes = Process.GetProcessesByName(processName);

            if (!string.IsNullOrEmpty(userName))
            {
                return FilterProcessesByCurrentUser(processes, userName).ToArray();
            }

            return processes;
        }

        public IEnumerable<Process> FilterProcessesByCurrentUser(IEnumerable<Process> processes, string currentUserName)
        {
            // Lazy: GetProcessOwner runs once per process, only as the sequence is enumerated. The
            // owner comparison ignores case.
            return processes.Where(p =>
                string.Equals(GetProcessOwner(p.Id), currentUserName, StringComparison.OrdinalIgnoreCase));
        }

        public abstract (int Code, string Std, string Error) ExecProcessElevated(string filePath, string arguments, string? promptText = null);
        public abstract void StartElevatedProcess(string filePath, string? arguments = null);

        /// <summary>
        /// The first value counts processes killed or found already gone, and the second counts
        /// kills that threw. The calling process is skipped and counted in neither. A blank name
        /// returns (0, 0) without listing anything.
        /// </summary>
        public virtual (int ExistingCount, int KilledCount) KillProcessesByExactName(string processName)
        {
            if (string.IsNullOrWhiteSpace(processName))
            {
                return (0, 0);
            }

            int totalKilled = 0;
            int totalFailed = 0;

            try
            {
                var currentPid = Environment.ProcessId;
                // Matches the name exactly, ignoring case, against the snapshot from
                // GetAllProcesses, which a subclass may override.
                var processes = GetAllProcesses()
                    .Where(p => string.Equals(p.Name, processName, StringComparison.OrdinalIgnoreCase))
                    .ToList();

                if (processes.Count == 0)
                {
                    return (0, 0);
                }

                foreach (var processInfo in processes)
                {
                    if (processInfo.Id == currentPid)
                    {
                        _logger.LogDebug("Skipping current process (PID: {ProcessId})", currentPid);
                        continue;
                    }

                    try
                    {
                        using var process = Process.GetProcessById(processInfo.Id);
                        try
                        {
                            // Kills the whole tree first. If that throws
                            // InvalidOperationException, the fallback kills only this process.
                            process.Kill(entireProcessTree: true);
                        }
                        catch (InvalidOperationException ex)
                        {
                            _logger.LogDebug(ex, "Process {ProcessName} (PID: {ProcessId}) is in the same process tree, killing without tree", processInfo.Name, processInfo.Id);
                            process.Kill(entireProcessTree: false);
                        }
                        // Waits at most 5 seconds, and the result is not checked, so a process
                        // still exiting after that is counted as killed anyway.
                        process.WaitForExit(TimeSpan.FromSeconds(5));
                        totalKilled++;
                    }
                    catch (ArgumentException ex)
                    {
                        // GetProcessById throws ArgumentException when no process has that id
                        // anymore, and that case is treated as a success.
                        _logger.LogDebug(ex, "Process {ProcessName} (PID: {ProcessId}) already exited", processInfo.Name, processInfo.Id);
                        totalKilled++;
                    }
                    catch (Exception ex)
                    {
                        _logger.LogWarning(ex, "Failed to kill process {ProcessName} (PID: {ProcessId})", processInfo.Name, processInfo.Id);
                        totalFailed++;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure outside the per-process handling, such as the listing itself, returns
                // the counts reached so far.
                _logger.LogError(ex, "Error while killing processes by exact name: {ProcessName}", processName);
                return (totalKilled, totalFailed);
            }

            return (totalKilled, totalFailed);
        }

        public virtual IReadOnlyList<ProcessInfo> GetAllProcesses()
        {
            var processes = new List<ProcessInfo>();
            try
            {
                // Only Id and ProcessName are read, each Process is disposed right after, and
                // inaccessible entries are skipped. If the listing call itself fails, the error is
                // logged and whatever was gathered is returned.
                var dotNetProcesses = Process.GetProcesses();
                foreach (var proc in dotNetProcesses)
                {
                    try
                    {
                        // Use only Id and ProcessName to avoid throwing exceptions on some platforms (e.g. macOS)
                        processes.Add(new ProcessInfo(proc.Id, proc.ProcessName));
                    }
                    catch
                    {
                        // Skip processes that cannot be accessed
                    }
                    finally
                    {
                        proc.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error while getting all processes");
            }
            return processes;
        }

        public virtual IReadOnlyList<ProcessInfo> GetProcessesWithPath(IEnumerable<string> processNames)
        {
            var processes = new List<ProcessInfo>();
            // Names are deduplicated case-insensitively, and an empty set returns an empty list
            // without querying.
            var namesSet = new HashSet<string>(processNames, StringComparer.OrdinalIgnoreCase);

            if (namesSet.Count == 0)
            {
                return processes;
            }

            try
            {
                foreach (var name in namesSet)
                {
                    Process[] nameProcesses;
                    try
                    {
                        // A name whose lookup throws is skipped, and the remaining names are still
                        // queried.
                        nameProcesses = Process.GetProcessesByName(name);
                    }
                    catch
                    {
                        continue;
                    }

                    foreach (var proc in nameProcesses)
                    {
                        try
                        {
                            string? filePath = null;
                            try
                            {
                                // When MainModule can't be read, the process is still reported,
                                // with a null path.
                                filePath = proc.MainModule?.FileName;
                            }
                            catch
                            {
                                // Access MainModule might fail for protected processes
                            }
                            processes.Add(new ProcessInfo(proc.Id, proc.ProcessName, filePath));
                        }
                        catch
                        {
                            // Skip if the process was closed while we are processing it
                        }
                        finally
                        {
                            proc.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error while getting processes with path");
            }
            return processes;
        }

        protected ProcessHelperBase(ILogger<ProcessHelperBase> logger)
        {
            _logger = logger;
        }
    }
}
