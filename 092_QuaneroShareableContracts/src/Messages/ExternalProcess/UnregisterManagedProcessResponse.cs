namespace Quanero.Shareable.Contracts.Messages.ExternalProcess;

/// <summary>
/// Response to an <see cref="UnregisterManagedProcess"/> request.
/// </summary>
/// <param name="ServiceId">The service identifier.</param>
/// <param name="Success">Whether the unregistration was successful.</param>
public record UnregisterManagedProcessResponse(
    string ServiceId,
    bool Success,
    string? ErrorMessage = null);
