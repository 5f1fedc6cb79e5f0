/*
 * Holds a pending login: the PKCE challenge carrying client data, plus the authorization URL.
 */
using Quanero.OAuth.Contracts.Models;

namespace Quanero.AuthManager.Contracts.Models;

public sealed class PendingLoginAttempt
{
    public required PkceChallengeWithData<AuthorizationClientInfo> Challenge { get; init; }

    public required string AuthorizationUrl { get; init; }
}
