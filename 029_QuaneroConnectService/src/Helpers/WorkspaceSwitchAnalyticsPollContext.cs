/*
 * Immutable value pairing current and previous logged-in sessions with the switch start time.
 */
using Quanero.AuthManager.Contracts.Models;

namespace Quanero.ConnectService.Helpers;

/// <summary>
/// Positional record: equality compares all three members by value.
/// </summary>
public sealed record WorkspaceSwitchAnalyticsPollContext
(
    LoggedInSession CurrentUserData,
    LoggedInSession PrevUserData,
    DateTimeOffset SwitchInitiatedAt
);
