/*
 * Pairs an AuthState with optional state data, which may be null; StringifiedState recomputes the
 * enum's ToString text on every read.
 */
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Models;

namespace Quanero.AuthManager.Contracts.ActorMessages;

public sealed record GetAuthStatusResponse(AuthState State, IAuthStateData? StateData)
{
    /// <summary>String representation of the auth state.</summary>
    public string StringifiedState => State.ToString();
}
