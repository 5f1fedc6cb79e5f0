using Microsoft.Extensions.Logging;
using Quanero.OAuth.Contracts.Interfaces;
using Quanero.OAuth.Contracts.Models;
using Quanero.OAuth.Core.Wrappers;

namespace Quanero.OAuth.Core;

/// <summary>
/// Factory for creating IAuthApiClient instances without DI resolution.
/// Requires IHttpClientFactory passed in.
/// </summary>
public class AuthApiClientFactory : IAuthApiClientFactory
{
    /// <summary>
    /// The factory holds no per-config state, so one instance can build clients for any number of
    /// configs.
    /// </summary>
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly ILoggerFactory _loggerFactory;

    public AuthApiClientFactory(IHttpClientFactory httpClientFactory, ILoggerFactory loggerFactory)
    {
        _httpClientFactory = httpClientFactory;
        _loggerFactory = loggerFactory;
    }

    /// <summary>
    /// Creates an IAuthApiClient for the specified config without DI.
    /// Directly instantiates Auth0AuthApiClient with injected HttpClientFactory.
    /// </summary>
    public IAuthApiClient CreateAuth0IdPClient(OAuthConfig config)
    {
        // A null config fails here, before a logger is created. Each call returns a new
        // Auth0AuthApiClient, which implements IDisposable; holders of the interface must dispose
        // it to release its SDK client.
        ArgumentNullException.ThrowIfNull(config);

        // Direct instantiation instead of DI resolution
        var logger = _loggerFactory.CreateLogger<Auth0AuthApiClient>();
        
        // Instantiate Auth0AuthApiClient directly with injected dependencies
        return new Auth0AuthApiClient(config, _httpClientFactory, logger);
    }
}
