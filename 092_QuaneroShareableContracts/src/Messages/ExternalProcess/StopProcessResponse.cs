namespace Quanero.Shareable.Contracts.Messages.ExternalProcess;

/// <summary>
/// Response message from external process providing success status and optional error details.
/// Used for process lifecycle management operations (start, stop, restart).
/// </summary>
/// <param name="ServiceId">The ID of the service that was stopped or failed to stop</param>
/// <param name="Success">Indicates whether the operation was successful</param>
/// <param name="ErrorMessage">Detailed error message if the operation failed</param>
#pragma warning disable CA1054, CA1056
public record StopProcessResponse(string ServiceId, bool Success, string? ErrorMessage = null);
#pragma warning restore CA1054, CA1056
