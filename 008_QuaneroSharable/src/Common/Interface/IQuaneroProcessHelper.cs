/*
 * Wraps System.Diagnostics.Process to launch, query, filter and kill processes. Several lookups
 * and kills also take a user name to limit them to that user's processes.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

using Quanero.Sharable.Common.DataModal;

namespace Quanero.Sharable.Common.Interface;

public interface IQuaneroProcessHelper
{
    (int code, string output, string error) ExecCommand(string command);
    (int code, string output, string error) ExecProcess(string path, IList<string> args);
    Process[] FilterProcessesByCurrentUser(Process[] processes, string currentUserName);
    /// <summary>
    /// Takes two callbacks: DataReceivedEventHandler fires once for each output line, and the
    /// EventHandler fires when the process exits.
    /// </summary>
    Process RunProcessWithDataReceivedCallback(string path, IList<string> arguments, DataReceivedEventHandler receiveDataCallback, EventHandler exitCb);
    Process[] GetProcessesByName(string processName, string userName);
    /// <summary>
    /// Exit-only counterpart of RunProcessWithDataReceivedCallback; it also returns the started
    /// Process.
    /// </summary>
    Process RunProcessWithExitCallback(string path, IList<string> arguments, EventHandler existCallback);
    bool KillProcessByExePath(string path, string userName);
    string GetProcessOwner(int processId);
    bool KillProcessWithName(string processName, string userName);
    /// <summary>
    /// Returns nothing, unlike the other Run methods, so the caller gets no Process handle to
    /// track.
    /// </summary>
    void RunProcess(string path, IList<string> arguments);
    void CloseAndDisposeProcess(Process process);
    bool CheckIfProcessWithGivenNameIsRunning(string processName, string userName);
    ProcessDetails GetCurrentProcessDetails();
}
