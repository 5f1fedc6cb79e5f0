/*
 * Registers the HTTP client stack with dependency injection: a shared default pipeline applied to
 * every client, plus one named client per entry in the section's Clients map other than "Default".
 * Each pipeline is built from an HttpConfig supplied by a getter delegate. Default pipelines read
 * the "Default" entry, and named clients read their own entry merged over it. The getters resolve
 * IOptions<NetworkConfig> when handlers are built, while client names are read once from
 * IConfiguration during registration. Handlers are added in order: HttpDelegatingHandler, then
 * curl logging, then the circuit breaker wrapping retries, then a SocketsHttpHandler as the
 * primary handler.
 */
using System.Net;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.HttpClient.Contracts.Config;
using Quanero.HttpClient.Contracts.Interfaces;
using Quanero.HttpClient.Core.Proxy;
using Quanero.HttpClient.Core.helper;
using Polly;
using Polly.Extensions.Http;

namespace Quanero.HttpClient.Core.Extensions;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddHttpClients(this IServiceCollection services, IConfiguration configuration, string configurationSectionKey = "Network")
    {
        // The options binding feeds every config getter below, so settings are read when a client
        // or handler is built rather than at registration.
        services.AddOptions<NetworkConfig>()
            .BindConfiguration(configurationSectionKey);

        // Core services
        services.AddSingleton<IHeaderProviderRegistry, HeaderProviderRegistry>();
        services.AddSingleton<IHttpResponseObserver, HttpResponseObserver>();
        services.AddSingleton<IRequestsHeadersProvider, RequestsHeadersProvider>();

        // Register resilience policy factory for reuse
        services.AddSingleton<IHttpResiliencePolicyFactory, HttpResiliencePolicyFactory>();

        // Register proxy-related services
        services.AddSingleton<IProxyAuthHelper, ProxyAuthHelper>();
        services.AddSingleton<ICredentials, NetworkCredentialsProvider>();

        // These handlers are transient because the factory needs a fresh instance for each
        // pipeline it builds, and a delegating handler cannot be reused once its inner handler is
        // set.
        services.AddTransient<HttpDelegatingHandler>();
        services.AddTransient<HttpResponseObservingDelegatingHandler>();

        // This applies to every client the factory creates, including the named clients below,
        // whose extra handlers are then cleared and rebuilt.
        services.ConfigureHttpClientDefaults(builder =>
        {
            builder.ConfigureHttpClientHandlers(GetDefaultClientConfig);

            // Handlers run in the order they are added, so this one is outermost and the policy
            // handler sits closest to the socket handler. Retries are therefore re-sent beneath
            // the logging handler.
            builder.AddHttpMessageHandler<HttpDelegatingHandler>();

            builder.AddHttpMessageHandler(sp =>
                CreateCurlLoggingHandler(sp, GetDefaultClientConfig));

            builder.AddResiliencePolicies(GetDefaultClientConfig);
        });

        //build Named Http Clients (configure from config file)
        var networkConfig = configuration.GetSection(configurationSectionKey).Get<NetworkConfig>() ?? new NetworkConfig();
        // Only the names come from this direct read; each client's settings are fetched from
        // options when it is built. For example, a Clients map of { Default, Billing } registers
        // one named client, Billing.
        foreach (var clientName in networkConfig.Clients.Keys.Where(key => key != "Default"))
        {
            services.AddHttpClient(clientName)
                .ConfigureHttpClientHandlers(sp => GetMergedClientConfig(sp, clientName))
                .ConfigureAdditionalHttpMessageHandlers((handlers, _) =>
                {
                    // Clear ALL default handlers for named clients.
                    // The named client has its own CurlLoggingDelegatingHandler with merged config.
                    // We clear everything and re-add the properly merged handler below.
                    handlers.Clear();
                })
                .AddHttpMessageHandler<HttpDelegatingHandler>()
                .AddHttpMessageHandler(sp =>
                    CreateCurlLoggingHandler(sp, sp => GetMergedClientConfig(sp, clientName)))
                .AddResiliencePolicies(sp => GetMergedClientConfig(sp, clientName));
        }

        return services;
    }

    /// <summary>
    /// The client properties and the primary SocketsHttpHandler each call configGetter separately,
    /// so both read the options current at build time.
    /// </summary>
    private static IHttpClientBuilder ConfigureHttpClientHandlers(
        this IHttpClientBuilder builder,
        Func<IServiceProvider, HttpConfig> configGetter)
    {
        // Handler chains are recycled after five minutes, at which point the primary-handler
        // factory below runs again with fresh config.
        builder.SetHandlerLifetime(TimeSpan.FromMinutes(5));
        builder.ConfigureHttpClient((sp, client) =>
        {
            var config = configGetter(sp);
            if (!string.IsNullOrEmpty(config.BaseUrl))
                client.BaseAddress = new Uri(config.BaseUrl);

            client.Timeout = TimeSpan.FromSeconds(config.TimeoutSeconds);

            foreach (var (key, value) in config.DefaultHeaders)
            {
                // TryAddWithoutValidation appends, so the key is removed first. That way a value
                // set by an earlier configure action, such as the defaults, is replaced rather
                // than doubled.
                client.DefaultRequestHeaders.Remove(key);
                client.DefaultRequestHeaders.TryAddWithoutValidation(key, value);
            }

            // Enable HTTP/2 and set version policy
            client.DefaultRequestVersion = System.Net.HttpVersion.Version20;
            // Use HTTP/2 if supported by server
            client.DefaultVersionPolicy = HttpVersionPolicy.RequestVersionOrLower;
        });

        builder.ConfigurePrimaryHttpMessageHandler(sp =>
        {
            var config = configGetter(sp);
            // 2097152 bytes is 2 MiB for the initial HTTP/2 stream window. The timings come from
            // config seconds; for example, PooledConnectionLifetimeSeconds 300 gives a five-minute
            // connection lifetime.
            var handler = new SocketsHttpHandler
            {
                MaxConnectionsPerServer = config.MaxConnections,
                AutomaticDecompression = DecompressionMethods.All,
                PooledConnectionLifetime = TimeSpan.FromSeconds(config.PooledConnectionLifetimeSeconds),
                PooledConnectionIdleTimeout = TimeSpan.FromSeconds(config.PooledConnectionIdleTimeoutSeconds),
                EnableMultipleHttp2Connections = true,

                // If HTTP/2, lets increase the stream receive window size
                InitialHttp2StreamWindowSize = 2097152,

                // Set connection timeout
                ConnectTimeout = TimeSpan.FromSeconds(config.ConnectTimeoutSeconds)
            };

            // Configure proxy usage based on configuration
            if (config.UseProxy)
            {
                handler.UseProxy = true;
                // This uses the process-wide default proxy, and the registered ICredentials
                // answers both proxy and server authentication challenges.
                handler.Proxy = System.Net.Http.HttpClient.DefaultProxy;
                handler.DefaultProxyCredentials = sp.GetRequiredService<ICredentials>();
                handler.Credentials = sp.GetRequiredService<ICredentials>();
            }
            else
            {
                handler.UseProxy = false;
            }

            return handler;
        });

        return builder;
    }

    private static HttpConfig GetDefaultClientConfig(IServiceProvider sp)
    {
        var networkConfig = sp.GetRequiredService<IOptions<NetworkConfig>>().Value;
        // Falls back to HttpConfig.Default when the section has no "Default" entry.
        return networkConfig.Clients.GetValueOrDefault("Default") ?? HttpConfig.Default;
    }

    private static HttpConfig GetMergedClientConfig(IServiceProvider sp, string clientName)
    {
        var networkConfig = sp.GetRequiredService<IOptions<NetworkConfig>>().Value;
        // Either lookup may be null. MergeConfigs then returns whichever one exists, or
        // HttpConfig.Default, so the null-forgiving operators below only silence warnings.
        var defaultConfig = networkConfig.Clients.GetValueOrDefault("Default");
        var specificConfig = networkConfig.Clients.GetValueOrDefault(clientName);

        // Merge configurations: use specific config values if they differ from defaults, otherwise use general config
        return HttpConfigHelper.MergeConfigs(defaultConfig!, specificConfig!);
    }


    /// <summary>
    /// Only CurlDebug is taken from the chosen config, and the factory calls this again on each
    /// pipeline build.
    /// </summary>
    private static CurlLoggingDelegatingHandler CreateCurlLoggingHandler(
        IServiceProvider sp, Func<IServiceProvider, HttpConfig> configGetter)
    {
        var config = configGetter(sp);
        var logger = sp.GetRequiredService<ILogger<CurlLoggingDelegatingHandler>>();
        return new CurlLoggingDelegatingHandler(logger, config.CurlDebug);
    }

    private static IHttpClientBuilder AddResiliencePolicies(
        this IHttpClientBuilder builder,
        Func<IServiceProvider, HttpConfig> configGetter)
    {
        // The policy selector runs for every request, so config and policies are looked up on each
        // send.
        return builder.AddPolicyHandler((sp, _) =>
        {
            var config = configGetter(sp);
            var policyFactory = sp.GetRequiredService<IHttpResiliencePolicyFactory>();

            var retryPolicy = policyFactory.GetRetryPolicy(config);
            var circuitBreakerPolicy = policyFactory.GetCircuitBreakerPolicy(config);

            // The circuit breaker is the outer policy, so it records one outcome per call after
            // all of that call's retries, not one per attempt.
            return Policy.WrapAsync(circuitBreakerPolicy, retryPolicy);
        });
    }
}
