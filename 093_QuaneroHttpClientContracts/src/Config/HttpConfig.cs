/*
 * Settings holders for one HTTP client profile: base URL, connection pool limits, timeouts,
 * circuit-breaker thresholds, retry backoff, default headers and debug logging switches. Every
 * property has a default value except BaseUrl, which stays null until set.
 */
namespace Quanero.HttpClient.Contracts.Config;

public class CurlDebugConfig
{
    public bool Enable { get; set; }

    public bool LogOnFailure { get; set; } = true;

    public bool RedactSensitiveHeaders { get; set; } = true;
}

public class HttpConfig
{
    /// <summary>
    /// Default is a single shared instance created once, so changing its properties changes them
    /// for every caller that reads Default.
    /// </summary>
    public static HttpConfig Default { get; } = new();

    public string BaseUrl { get; set; }

    public int MaxConnections { get; set; } = 10;

    public int TimeoutSeconds { get; set; } = 120;

    public int AllowedFailuresBeforeBreak { get; set; } = 3;

    public int DurationOfBreakMilliseconds { get; set; } = 10000;

    public Dictionary<string, string> DefaultHeaders { get; set; } = [];

    public CurlDebugConfig CurlDebug { get; set; } = new();

    public int PooledConnectionLifetimeSeconds { get; set; } = 300;

    public int PooledConnectionIdleTimeoutSeconds { get; set; } = 120;

    public bool UseProxy { get; set; } = true;

    public int ConnectTimeoutSeconds { get; set; } = 15;

    public int RetryCount { get; set; } = 2;
    public int RetryBackoffBaseMilliseconds { get; set; } = 100;
    public int RetryBackoffMaxMilliseconds { get; set; } = 2000;
}
