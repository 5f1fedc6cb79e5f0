namespace Quanero.ConnectUpdater.Services;

/// <summary>
/// Outcome of querying whether the application is deprecated and blocked.
/// </summary>
public readonly record struct AppDeprecatedBlockedGetOutcome(
    bool TransportOk,
    bool RpcSuccess,
    bool AppDeprecatedAndBlocked,
    string? BlockedAtAppVersion);
