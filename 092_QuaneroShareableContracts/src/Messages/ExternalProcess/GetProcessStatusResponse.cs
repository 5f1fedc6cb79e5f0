namespace Quanero.Shareable.Contracts.Messages.ExternalProcess;

/// <summary>
/// Immutable response containing the current status and runtime information for an external process.
/// </summary>
/// <param name="StatusInfo">Complete status information for the external process, including runtime state, configuration, and execution details</param>
/// <remarks>
/// This response is typically sent in reply to GetProcessStatusMessage requests.
/// The contained ProcessStatusInfo provides a complete snapshot of the external process state,
/// including whether it's currently running, its configuration, and resource usage information.
/// </remarks>
#pragma warning disable CA1056
public record GetProcessStatusResponse(ProcessStatusInfo StatusInfo);
#pragma warning restore CA1056
