/*
 * Declares a process view with the same member names as System.Diagnostics.Process: identity, exit
 * state, output and exit events, waiting and killing.
 */
using System;
using System.Diagnostics;


namespace Quanero.Shareable.Contracts.Interfaces;
public interface IProcess
{
    bool HasExited { get; }
    string ProcessName { get; }
    int Id { get; }
    int ExitCode { get; }
    event DataReceivedEventHandler OutputDataReceived;
    event EventHandler? Exited;

    void WaitForExit();
    Task WaitForExitAsync(CancellationToken cancellationToken = default);
    void Kill();
    void BeginOutputReadLine();
}
