/*
 * Carries an access token, its expiry and a refresh actor, and uses the clock to decide whether
 * the token is still usable. A missing expiry always counts as expired.
 */
using System;
using Akka.Actor;

namespace Quanero.AuthManager.Contracts.Models;

public class AuthHeaderContext
{
    public string? AccessToken { get; init; }
    public DateTimeOffset? AccessTokenExpiresAt { get; init; }
    public required IActorRef RefreshTokenActor { get; init; }

    public bool IsExpired()
    {
        if (!AccessTokenExpiresAt.HasValue)
        {
            return true; // No expiry info, treat as expired
        }

        return DateTimeOffset.UtcNow >= AccessTokenExpiresAt.Value;
    }

    public bool WillExpireInLessThan(int seconds)
    {
        if (!AccessTokenExpiresAt.HasValue)
        {
            return true;
        }

        // Uses <=, so expiry exactly at now plus seconds already counts.
        var threshold = DateTimeOffset.UtcNow.AddSeconds(seconds);
        return AccessTokenExpiresAt.Value <= threshold;
    }

    public bool IsValid(int preRefreshWindowSeconds)
    {
        // Example: a token expiring in 30 s with a 60 s window is invalid.
        return !IsExpired() && !WillExpireInLessThan(preRefreshWindowSeconds);
    }
}
