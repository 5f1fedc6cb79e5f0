using Akka.Actor;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Models;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// AuthState change publish message (sent to Subscribers).
/// Auth status query + data query.
/// </summary>
public sealed record AuthStateChanged(
    AuthState PreviousState,
    AuthState CurrentState,
    DateTimeOffset Timestamp,
    IAuthStateData StateData,
    IAuthStateData PrevStateData)
    : ForwardMessageBase(nameof(AuthStateChanged))
{
    /// <summary>
    /// Computed on each read from PreviousState, so it always matches it. Enum.ToString gives the
    /// member name, or the plain number when the value is not a defined member.
    /// </summary>
    public string PreviousStateString => PreviousState.ToString();
    /// <summary>
    /// Same rule as PreviousStateString, applied to CurrentState.
    /// </summary>
    public string CurrentStateString => CurrentState.ToString();
}

/// <summary>
/// Subscribe message to observe AuthState changes.
/// </summary>
public sealed record SubscribeToAuthStateChanged(IActorRef Subscriber)
    : SubscribeMessage(nameof(AuthStateChanged), Subscriber);

/// <summary>
/// Unsubscribe message to stop AuthState change notifications.
/// </summary>
public sealed record UnsubscribeFromAuthStateChanged(IActorRef Subscriber)
    : UnSubscribeMessage(nameof(AuthStateChanged), Subscriber);

/// <summary>
/// Message to notify an access token has been refreshed.
/// </summary>
/// <param name="AccessToken">Refreshed access token</param>
/// <param name="AccessTokenExpiresAt">Access token expiration time (UTC)</param>
public sealed record AccessTokenRefreshed(
    string? AccessToken,
    DateTimeOffset AccessTokenExpiresAt)
    : ForwardMessageBase(nameof(AccessTokenRefreshed));
