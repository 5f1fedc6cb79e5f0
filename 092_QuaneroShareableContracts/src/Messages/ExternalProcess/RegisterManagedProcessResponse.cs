namespace Quanero.Shareable.Contracts.Messages.ExternalProcess;

/// <summary>
/// Response to a <see cref="RegisterManagedProcess"/> request.
/// </summary>
/// <param name="ServiceId">The service identifier.</param>
/// <param name="Success">Whether the registration was successful.</param>
public record RegisterManagedProcessResponse(
    string ServiceId,
    bool Success,
    string? ErrorMessage = null);
