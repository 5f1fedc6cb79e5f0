/*
 * Supplies a bearer Authorization header for outgoing HTTP requests from a shared token context,
 * and refreshes that token through a refresh actor when it has expired or is close to expiring.
 * GetHeadersAsync first checks whether the request may carry a token: it must have no
 * Authorization header yet, an absolute URI with a host, and a host that is not blocked. It then
 * copies the context under the lock and passes it to GetAccessTokenSilently. An expired token
 * causes a blocking ask to the actor, and concurrent callers share that one ask through
 * _ongoingRefreshTask. A token inside the pre-refresh window causes a fire-and-forget Tell, and
 * the current token is still used. No token is attached until SetContext has been called.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.AuthManager.Contracts.Config;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Interfaces;
using Quanero.AuthManager.Contracts.Models;
using Quanero.HttpClient.Contracts.Interfaces;
using Quanero.HttpClient.Core.Helper;
using Quanero.OAuth.Contracts.Models;
using Quanero.Shareable.Contracts.Interfaces;
using System.Net.Http.Headers;

namespace Quanero.AuthManager;

/// <summary>
/// Provides authentication headers by managing access tokens and refreshing them via the refresh token actor.
/// </summary>
public class AuthHeaderProvider(
    IActionActorWrapper actionActorWrapper,
    IOptions<AuthManagerConfig> configOptions,
    ILogger<AuthHeaderProvider> logger
) : IAuthHeaderProvider
{
    private IActionActorWrapper _actionActorWrapper = actionActorWrapper;
    private ILogger<AuthHeaderProvider> _logger = logger;

    /// <summary>
    /// Guards _currentContext and _ongoingRefreshTask; it is held only for reads and assignments,
    /// never across an await.
    /// </summary>
    private readonly Lock _lock = new Lock();
    private readonly AuthManagerConfig _config = configOptions.Value;
    /// <summary>
    /// Null means requests get no token; a successful blocking refresh replaces it and a failed one
    /// clears it.
    /// </summary>
    private AuthHeaderContext? _currentContext;

    // Holds an ongoing RefreshToken task so concurrent callers all await the same result
    // instead of sending duplicate messages to the actor.
    private Task<RefreshTokenResponse>? _ongoingRefreshTask;

    public string Name => "AuthHeaderProvider";

    /// <summary>
    /// Sets the authentication context containing token information.
    /// </summary>
    public void SetContext(AuthHeaderContext context)
    {
        using (_lock.EnterScope())
        {
            _currentContext = context;
        }
    }

    /// <summary>
    /// Clears the current authentication context.
    /// </summary>
    public void ClearContext()
    {
        using (_lock.EnterScope())
        {
            _currentContext = null;
        }
    }

    /// <summary>
    /// Gets the authentication headers with the current access token.
    /// </summary>
    public async Task<IDictionary<string, string>> GetHeadersAsync(HttpRequestMessage request)
    {
        if (!ShouldAttachAccessToken(request))
        {
            // An empty dictionary, not null, means no header is added.
            return CreateAuthHeaders(null);
        }

        AuthHeaderContext context;
        using (_lock.EnterScope())
        {
            if (_currentContext == null)
            {
                return CreateAuthHeaders(null);
            }
            // Copying the reference under the lock means a concurrent SetContext or ClearContext
            // cannot change the context this request uses.
            context = _currentContext;
        }

        return CreateAuthHeaders(await GetAccessTokenSilently(context));
    }

    private bool ShouldAttachAccessToken(HttpRequestMessage request)
    {
        // A header the caller already set takes precedence and is never overwritten.
        if (HttpHeaderHelper.HasNonEmptyAuthorizationHeader(request))
        {
            return false;
        }

        Uri? requestUri = request.RequestUri;
        // Relative or host-less URIs cannot be checked against blocked hosts, so they get no
        // token.
        if (requestUri is null || !requestUri.IsAbsoluteUri || string.IsNullOrEmpty(requestUri.Host))
        {
            return false;
        }

        // Whole host strings are compared, ignoring case, so a subdomain of a blocked host is not
        // blocked; the port is not part of Host.
        return !GetBlockedHosts().Contains(requestUri.Host);
    }

    private HashSet<string> GetBlockedHosts()
    {
        // The set is rebuilt on every call; blank entries are skipped, and the configured Domain
        // is always added to it.
        HashSet<string> blockedHosts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        foreach (string host in _config.AccessTokenBlockedHosts.Where(host => !string.IsNullOrWhiteSpace(host)))
        {
            blockedHosts.Add(host);
        }

        if (!string.IsNullOrWhiteSpace(_config.Domain))
        {
            blockedHosts.Add(_config.Domain);
        }

        return blockedHosts;
    }

    /// <summary>
    /// Gets the access token silently, refreshing if necessary.
    /// </summary>
    private async Task<string?> GetAccessTokenSilently(AuthHeaderContext context)
    {
        if (context.IsExpired())
        {
            // Token is expired - must refresh before making the API call
            _logger.LogInformation("Access token has expired or is missing. Blocking refresh. Expired at: {ExpiresAt}", context.AccessTokenExpiresAt?.ToLocalTime());
            // Concurrent callers holding an expired token all await the same refresh.
            RefreshTokenResponse refreshTokenResponse = await RefreshTokenBlocking(context);
            AuthHeaderContext? refreshedContext = HandleRefreshTokenResponse(context, refreshTokenResponse);
            // Null after a failed refresh, so the request goes out without an Authorization
            // header.
            return refreshedContext?.AccessToken;
        }
        else if (context.WillExpireInLessThan(_config.AccessTokenPreRefreshWindowSeconds))
        {
            _logger.LogDebug("Non-blocking refresh. Expires at: {ExpiresAt}", context.AccessTokenExpiresAt?.ToLocalTime());
            // No reply is awaited, and this method does not update the context; the still-valid
            // current token is returned.
            context.RefreshTokenActor.Tell(new RefreshToken(), ActorRefs.NoSender);
        }

        return context.AccessToken;
    }

    /// <summary>
    /// Handles the refresh token response and updates the context if successful.
    /// </summary>
    private AuthHeaderContext? HandleRefreshTokenResponse(AuthHeaderContext context, RefreshTokenResponse response)
    {
        _logger.LogDebug("Received RefreshTokenResponse. Success: {Success}", response.Success);

        AuthHeaderContext refreshedContext = context;
        // The context is replaced only when a success carries both a non-empty token and an expiry
        // time; otherwise the previous context is returned unchanged.
        if (response.Success && !string.IsNullOrEmpty(response.AccessToken))
        {
            if (response.AccessTokenExpiresAt.HasValue)
            {
                refreshedContext = new AuthHeaderContext
                {
                    AccessToken = response.AccessToken,
                    AccessTokenExpiresAt = response.AccessTokenExpiresAt.Value,
                    RefreshTokenActor = context.RefreshTokenActor
                };

                SetContext(refreshedContext);
            }
        }

        if (!response.Success)
        {
            _logger.LogWarning(
                "Token refresh failed. ErrorCode: {ErrorCode}, ErrorMessage: {ErrorMessage}",
                response.ErrorCode,
                response.ErrorMessage);
            // Later requests then send no token until SetContext is called again.
            ClearContext();
            return null;
        }

        return refreshedContext;
    }

    // All concurrent callers share one in-flight task; the lock is only held for the
    // null-check and task assignment, never while we await the actor.
    private async Task<RefreshTokenResponse> RefreshTokenBlocking(AuthHeaderContext context)
    {
        Task<RefreshTokenResponse>? task;
        using (_lock.EnterScope())
        {
            // A refresh starts only when none is running; a completed task is replaced so that a
            // later expiry asks the actor again instead of reusing an old response.
            if (_ongoingRefreshTask is null or { IsCompleted: true })
            {
                _ongoingRefreshTask = RefreshTokenBlockingCore(context);
            }
            task = _ongoingRefreshTask;
        }

        // Awaited outside the lock, so SetContext and GetHeadersAsync are not blocked while the
        // actor works.
        return await task;
    }

    private async Task<RefreshTokenResponse> RefreshTokenBlockingCore(AuthHeaderContext context)
    {
        try
        {
            using CancellationTokenSource cancellationTokenSource = new CancellationTokenSource(_config.RefreshTokenTimeoutSeconds * 1000);
            // The timeout is RefreshTokenTimeoutSeconds * 1000 ms; for example, 10 seconds gives
            // 10000 ms. A cancellation lands in the catch below.
            CancellationToken cancellationToken = cancellationTokenSource.Token;

            return await _actionActorWrapper.AskActor<RefreshTokenResponse>(
                context.RefreshTokenActor,
                new RefreshToken(),
                cancellationToken: cancellationToken
            );
        }
        catch (Exception ex)
        {
            this._logger.LogError(ex, "Exception refreshing token");
            // Any exception, including a timeout, becomes a failed response with TokenRequired, so
            // the context is cleared instead of the exception reaching the HTTP caller.
            return new RefreshTokenResponse(false, null, null, TokenRefreshErrorCode.TokenRequired, ex.Message);
        }
    }

    /// <summary>
    /// Creates authentication headers with the specified access token.
    /// </summary>
    private static Dictionary<string, string> CreateAuthHeaders(string? accessToken)
    {
        if (!string.IsNullOrEmpty(accessToken))
        {
            // Formats as the scheme "Bearer", a space, then the token.
            return new Dictionary<string, string>
            {
                { "Authorization", new AuthenticationHeaderValue("Bearer", accessToken).ToString() }
            };
        }

        return new Dictionary<string, string>();
    }
}
