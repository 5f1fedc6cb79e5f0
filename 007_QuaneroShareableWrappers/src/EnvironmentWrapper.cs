/*
 * Forwards folder paths, environment variables, the process id, command-line arguments and process
 * exit to System.Environment behind an interface.
 */
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

public class EnvironmentWrapper : IEnvironmentWrapper
{
    public string GetFolderPath(Environment.SpecialFolder folder) => Environment.GetFolderPath(folder);
    public string? GetEnvironmentVariable(string variable) => Environment.GetEnvironmentVariable(variable);
    /// <summary>
    /// Environment.Exit ends the process, so this call does not return to its caller.
    /// </summary>
    public void TerminateApplication(int exitCode) => Environment.Exit(exitCode);

    public int ProcessId => Environment.ProcessId;

    public string[] GetCommandLineArgs() => Environment.GetCommandLineArgs();
}
