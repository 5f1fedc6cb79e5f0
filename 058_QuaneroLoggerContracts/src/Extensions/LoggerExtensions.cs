/*
 * Opens a logging scope whose SkipLogRateLimit flag is set to true; disposing the returned handle
 * ends the scope.
 */
using Microsoft.Extensions.Logging;

namespace Quanero.Logger.Contracts.Extensions;

public static class LoggerExtensions
{
    public static System.IDisposable BeginSkipLogRateLimitScope(this ILogger logger)
    {
        return logger.BeginScope(new System.Collections.Generic.Dictionary<string, object>
        {
            [Constants.LoggingProperties.SkipLogRateLimit] = true
        });
    }
}
