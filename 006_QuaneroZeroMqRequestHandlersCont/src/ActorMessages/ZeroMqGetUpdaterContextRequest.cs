namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

/// <summary>
/// Request the current user's UserId and CompanyId from AppSettings.
/// </summary>
public sealed record ZeroMqGetUpdaterContextRequest();

/// <summary>
/// Response contract for updater context request.
/// </summary>
public sealed record UpdaterContextZmqResponse(
    bool Success,
    string UserId,
    string CompanyId,
    string? ErrorMessage = null);
