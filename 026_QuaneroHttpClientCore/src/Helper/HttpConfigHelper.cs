/*
 * Combines a named client's HttpConfig with the shared Default one, field by field. For each
 * scalar field, the named value wins only when it differs from HttpConfig.Default's value;
 * otherwise the Default section's value is kept. Headers come from the named config alone. The
 * curl debug flags are merged by the same rule against a freshly constructed CurlDebugConfig.
 */
using Quanero.HttpClient.Contracts.Config;

namespace Quanero.HttpClient.Core.helper;

public static class HttpConfigHelper
{
    public static HttpConfig MergeConfigs(HttpConfig defaultConfig, HttpConfig specificConfig)
    {
        // When either side is missing, no merge happens. For example, with a named entry but no
        // Default entry, the named config is returned as is.
        if (defaultConfig == null || specificConfig == null)
            return defaultConfig ?? specificConfig ?? HttpConfig.Default;

        // Suppose HttpConfig.Default.TimeoutSeconds were 100 and the Default section set 30. A
        // named value of 60 gives 60, while a named value of 100 gives 30, so a named value equal
        // to the built-in default cannot override the Default section. An empty or null BaseUrl
        // likewise inherits.
        return new HttpConfig
        {
            BaseUrl = !string.IsNullOrEmpty(specificConfig.BaseUrl) ? specificConfig.BaseUrl : defaultConfig.BaseUrl,
            MaxConnections = specificConfig.MaxConnections != HttpConfig.Default.MaxConnections ? specificConfig.MaxConnections : defaultConfig.MaxConnections,
            TimeoutSeconds = specificConfig.TimeoutSeconds != HttpConfig.Default.TimeoutSeconds ? specificConfig.TimeoutSeconds : defaultConfig.TimeoutSeconds,
            AllowedFailuresBeforeBreak = specificConfig.AllowedFailuresBeforeBreak != HttpConfig.Default.AllowedFailuresBeforeBreak ? specificConfig.AllowedFailuresBeforeBreak : defaultConfig.AllowedFailuresBeforeBreak,
            DurationOfBreakMilliseconds = specificConfig.DurationOfBreakMilliseconds != HttpConfig.Default.DurationOfBreakMilliseconds ? specificConfig.DurationOfBreakMilliseconds : defaultConfig.DurationOfBreakMilliseconds,
            DefaultHeaders = specificConfig.DefaultHeaders,
            CurlDebug = MergeCurlDebugConfig(defaultConfig.CurlDebug, specificConfig.CurlDebug),
            PooledConnectionLifetimeSeconds = specificConfig.PooledConnectionLifetimeSeconds != HttpConfig.Default.PooledConnectionLifetimeSeconds ? specificConfig.PooledConnectionLifetimeSeconds : defaultConfig.PooledConnectionLifetimeSeconds,
            PooledConnectionIdleTimeoutSeconds = specificConfig.PooledConnectionIdleTimeoutSeconds != HttpConfig.Default.PooledConnectionIdleTimeoutSeconds ? specificConfig.PooledConnectionIdleTimeoutSeconds : defaultConfig.PooledConnectionIdleTimeoutSeconds,
            UseProxy = specificConfig.UseProxy != HttpConfig.Default.UseProxy ? specificConfig.UseProxy : defaultConfig.UseProxy,
            ConnectTimeoutSeconds = specificConfig.ConnectTimeoutSeconds != HttpConfig.Default.ConnectTimeoutSeconds ? specificConfig.ConnectTimeoutSeconds : defaultConfig.ConnectTimeoutSeconds,
            RetryCount = specificConfig.RetryCount != HttpConfig.Default.RetryCount ? specificConfig.RetryCount : defaultConfig.RetryCount,
            RetryBackoffBaseMilliseconds = specificConfig.RetryBackoffBaseMilliseconds != HttpConfig.Default.RetryBackoffBaseMilliseconds ? specificConfig.RetryBackoffBaseMilliseconds : defaultConfig.RetryBackoffBaseMilliseconds,
            RetryBackoffMaxMilliseconds = specificConfig.RetryBackoffMaxMilliseconds != HttpConfig.Default.RetryBackoffMaxMilliseconds ? specificConfig.RetryBackoffMaxMilliseconds : defaultConfig.RetryBackoffMaxMilliseconds
        };
    }

    /// <summary>
    /// Applies the same rule with a new CurlDebugConfig as the baseline. For example, if Enable is
    /// false by default, a named true turns it on, while a named false takes the Default section's
    /// value.
    /// </summary>
    private static CurlDebugConfig MergeCurlDebugConfig(CurlDebugConfig defaultConfig, CurlDebugConfig specificConfig)
    {
        var defaultCurlConfig = new CurlDebugConfig();
        
        return new CurlDebugConfig
        {
            Enable = specificConfig.Enable != defaultCurlConfig.Enable ? specificConfig.Enable : defaultConfig.Enable,
            LogOnFailure = specificConfig.LogOnFailure != defaultCurlConfig.LogOnFailure ? specificConfig.LogOnFailure : defaultConfig.LogOnFailure,
            RedactSensitiveHeaders = specificConfig.RedactSensitiveHeaders != defaultCurlConfig.RedactSensitiveHeaders ? specificConfig.RedactSensitiveHeaders : defaultConfig.RedactSensitiveHeaders
        };
    }
}
