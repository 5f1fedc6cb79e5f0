/*
 * Adapts a System.Diagnostics.Process to IProcess, passing calls through and raising its Exited
 * and OutputDataReceived events again with the wrapper as sender.
 */
using System;
using System.Diagnostics;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core.Wrappers;

public class ProcessWrapper : IProcess
{
    private readonly Process _process;

    public ProcessWrapper(Process process)
    {
        _process = process;

        // Subscribe to important events
        process.Exited += OnExited;
        // Process raises Exited only when its EnableRaisingEvents is true, and this wrapper does
        // not set it.
        process.OutputDataReceived += OnOutputDataReceived;
    }

    public event DataReceivedEventHandler? OutputDataReceived;
    public event EventHandler? Exited;

    public bool HasExited => _process.HasExited;
    public string ProcessName => _process.ProcessName;
    public int Id => _process.Id;
    /// <summary>
    /// Process throws from ExitCode until the process has exited.
    /// </summary>
    public int ExitCode => _process.ExitCode;

    public void WaitForExit() => _process.WaitForExit();

    public Task WaitForExitAsync(CancellationToken cancellationToken = default) => _process.WaitForExitAsync(cancellationToken);

    public void Kill() => _process.Kill();

    /// <summary>
    /// Lines reach OutputDataReceived only after this call, and only when output was redirected
    /// when the process started.
    /// </summary>
    public void BeginOutputReadLine() => _process.BeginOutputReadLine();

    /// <summary>
    /// Subscribers receive the wrapper, not the inner Process, as sender.
    /// </summary>
    private void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
    {
        // Forward the event to any subscribers
        OutputDataReceived?.Invoke(this, e);
    }

    private void OnExited(object? sender, EventArgs e)
    {
        // Forward the event to any subscribers
        Exited?.Invoke(this, e);
    }
}
