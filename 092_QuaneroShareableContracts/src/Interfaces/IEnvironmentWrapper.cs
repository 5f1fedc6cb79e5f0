/*
 * Declares Environment-style calls for special folders, environment variables, the process id,
 * termination with an exit code and command-line arguments. An environment variable may come back
 * null.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface IEnvironmentWrapper
{
    string GetFolderPath(System.Environment.SpecialFolder folder);
    string? GetEnvironmentVariable(string variable);
    int ProcessId { get; }
    void TerminateApplication(int exitCode);
    string[] GetCommandLineArgs();
}
