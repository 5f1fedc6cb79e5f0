/*
 * Declares helpers to start, find and kill processes and to run commands. Most command runners
 * return a tuple of exit code, standard output and error text, while ExecCommandStrict returns
 * only a string. Name lookups can be narrowed to a user name, and GetProcessesWithPath accepts a
 * null list of names.
 */
using System.Diagnostics;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IProcessHelper
{
    IProcess StartProcess(string filePath, IList<string> arguments, string? workingDirectory = null);
    void KillProcessWithName(string processName, string userName);
    Process[] GetProcessesByName(string processName, string userName);
    IEnumerable<Process> FilterProcessesByCurrentUser(IEnumerable<Process> processes, string currentUserName);
    string GetProcessOwner(int processId);
    (int Code, string Std, string Error) ExecCommand(string command);
    string ExecCommandStrict(string command);
    (int Code, string Std, string Error) ExecProcess(string filePath, string arguments);
    Task<(int Code, string Std, string Error)> ExecProcessAsync(string filePath, IList<string> arguments, string? workingDirectory = null, CancellationToken cancellationToken = default);
    (int ExistingCount, int KilledCount) KillProcessesByExactName(string processName);
    IReadOnlyList<ProcessInfo> GetAllProcesses();
    (int Code, string Std, string Error) ExecProcessElevated(string filePath, string arguments, string? promptText = null);
    void StartElevatedProcess(string filePath, string? arguments = null);
    IReadOnlyList<ProcessInfo> GetProcessesWithPath(IEnumerable<string>? processNames);
    IProcess GetCurrentProcess();
    IProcess GetProcessById(int processId);
}
