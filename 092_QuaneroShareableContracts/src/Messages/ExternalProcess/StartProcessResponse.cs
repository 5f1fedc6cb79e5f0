using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Messages.ExternalProcess;

/// <summary>
/// Response to a <see cref="StartProcess"/> request.
/// </summary>
/// <param name="ServiceId">The service identifier.</param>
/// <param name="Success">Whether the operation was successful.</param>
/// <param name="Status">The resulting process status.</param>
public record StartProcessResponse(
    string ServiceId,
    bool Success,
    ProcessStatus Status,
    string? ErrorMessage = null);
