using Quanero.AuthManager.Contracts.Enums;
using System;

namespace Quanero.AuthManager.Contracts.Models;

/// <summary>
/// Contains information about an authentication state transition, including the reason for transition an
/// timestamp of when the transition occurred, and any additional details regarding the transition.
/// </summary>
/// <remarks>This class is typically used to capture and communicate the context of state changes within an
/// authentication process, such as user logout, token refresh, or authentication initiation. The Reason property
/// describes the cause of the transition, while the Timestamp property records when the change occurred. This
/// information can be used for logging, auditing, and state management purposes.</remarks>
public sealed class AuthTransitionContext
{
    /// <summary>
    /// The reason for transitioning to this authentication state.
    /// </summary>
    public required AuthTransitionReason Reason { get; init; }

    /// <summary>
    /// The reason for transitioning to this authentication state, as a string. This is a convenience property
    /// that returns the string representation of the <see cref="Reason"/> property.
    /// </summary>
    public string ReasonString => Reason.ToString();

    /// <summary>
    /// Creates an AuthTransitionContext instance with the specified reason and sets the timestamp to the current time.
    /// </summary>
    /// <param name="reason">The reason for the authentication transition.</param>
    /// <returns>An AuthTransitionContext instance containing the specified reason and a timestamp set to the current time.</returns>
    public static AuthTransitionContext Create(AuthTransitionReason reason)
    {
        // Timestamp is not set here, so its initializer reads DateTimeOffset.UtcNow when this
        // object is built, and each call gets the time of that call. None is built only once by
        // its static initializer, so its Timestamp stays at the moment the type was first
        // initialized and is shared by every use of None.
        return new AuthTransitionContext
        {
            Reason = reason,
        };
    }

    /// <summary>
    /// The timestamp of when the authentication state transition occurred.
    /// </summary>
    public DateTimeOffset Timestamp { get; init; } = DateTimeOffset.UtcNow;

    /// <summary>
    /// Gets an empty AuthTransitionContext instance with no specified reason and current timestamp.
    /// </summary>
    public static AuthTransitionContext None { get; } = Create(AuthTransitionReason.None);
}
