using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Quanero.Sharable.Common.DataModal;

namespace Quanero.Sharable.Common.Abstract;

/// <summary>
/// Process look-up, launch and kill helpers; per-user filtering goes through GetProcessOwner,
/// which each platform answers in its own way.
/// </summary>
public abstract partial class QuaneroProcessHelperBase {
    /// <summary>
    /// Runs a command line through the platform shell.
    /// </summary>
    public abstract (int code, string output, string error) ExecCommand(string command);

    public abstract string GetProcessOwner(int processId);

    /// <summary>
    /// A process whose owner lookup throws (because it exited or access was denied) is dropped
    /// instead of failing the whole filter. Names are compared ignoring case.
    /// </summary>
    public Process[] FilterProcessesByCurrentUser(Process[] processes, string currentUserName) {
        return processes.Where(p => {
            try {
                return string.Equals(GetProcessOwner(p.Id), currentUserName, StringComparison.OrdinalIgnoreCase);
            } catch (Exception) {
                return false;
            }
        }).ToArray();
    }

    public Process[] GetProcessesByName(string processName, string userName) {
        // processName has no extension, as Process.GetProcessesByName expects.
        return FilterProcessesByCurrentUser(Process.GetProcessesByName(processName), userName);
    }

    public bool CheckIfProcessWithGivenNameIsRunning(string processName, string userName) {
        return GetProcessesByName(processName, userName).Length != 0;
    }

    public bool KillProcessWithName(string processName, string userName) {
        return KillAll(GetProcessesByName(processName, userName));
    }

    public bool KillProcessByExePath(string path, string userName) {
        // "/opt/tool/bin/runner" gives "runner"; only the processes whose main module path equals
        // the full path, ignoring case, are killed.
        var name = System.IO.Path.GetFileNameWithoutExtension(path);
        var processes = GetProcessesByName(name, userName).Where(p => {
            try {
                // MainModule can throw for another user's process or one that has exited; such
                // processes are skipped.
                return string.Equals(p.MainModule?.FileName, path, StringComparison.OrdinalIgnoreCase);
            } catch (Exception) {
                return false;
            }
        }).ToArray();
        return KillAll(processes);
    }

    /// <summary>
    /// Disposes every process passed in, so the caller must not use them afterwards. An empty array
    /// gives true.
    /// </summary>
    private static bool KillAll(Process[] processes) {
        var allKilled = true;
        foreach (var process in processes) {
            try {
                // true kills the whole process tree, then the method waits at most 5 seconds for
                // each process.
                process.Kill(true);
                process.WaitForExit(5000);
            } catch (Exception) {
                allKilled = false;
            } finally {
                process.Dispose();
            }
        }
        return allKilled;
    }

    public void RunProcess(string path, IList<string> arguments) {
        // Only the Process object is disposed; the started program keeps running and is not waited
        // for.
        using var process = Process.Start(CreateStartInfo(path, arguments, false));
    }

    public Process RunProcessWithExitCallback(string path, IList<string> arguments, EventHandler existCallback) {
        // The caller owns the returned process and should release it with CloseAndDisposeProcess.
        // EnableRaisingEvents is needed for Exited to fire.
        var process = new Process { StartInfo = CreateStartInfo(path, arguments, false), EnableRaisingEvents = true };
        process.Exited += existCallback;
        process.Start();
        return process;
    }

    public Process RunProcessWithDataReceivedCallback(string path, IList<string> arguments, DataReceivedEventHandler receiveDataCallback, EventHandler exitCb) {
        var process = new Process { StartInfo = CreateStartInfo(path, arguments, true), EnableRaisingEvents = true };
        process.OutputDataReceived += receiveDataCallback;
        process.ErrorDataReceived += receiveDataCallback;
        process.Exited += exitCb;
        process.Start();
        // The line reads need the redirect set by CreateStartInfo(..., true) and must come after
        // Start. Both streams share one callback, so their lines interleave.
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return process;
    }

    public void CloseAndDisposeProcess(Process process) {
        if (process == null) return;
        try {
            process.Close();
        } finally {
            process.Dispose();
        }
    }

    public ProcessDetails GetCurrentProcessDetails() {
        using var current = Process.GetCurrentProcess();
        return new ProcessDetails {
            ProcessId = current.Id,
            ProcessName = current.ProcessName,
            ExecutablePath = Environment.ProcessPath
        };
    }

    private static ProcessStartInfo CreateStartInfo(string path, IList<string> arguments, bool redirect) {
        var startInfo = new ProcessStartInfo(path) {
            UseShellExecute = false,
            CreateNoWindow = true,
            RedirectStandardOutput = redirect,
            RedirectStandardError = redirect
        };
        // A null list means no arguments. ArgumentList quotes each item, so an argument with
        // spaces stays one argument.
        foreach (var argument in arguments ?? Array.Empty<string>())
            startInfo.ArgumentList.Add(argument);
        return startInfo;
    }
}
