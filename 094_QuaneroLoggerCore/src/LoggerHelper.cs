/*
 * Maps a configured level name to a Serilog level, case-insensitively. Short and long forms such
 * as "warn" and "warning" both work.
 */
using Serilog.Events;

namespace Quanero.Logger.Core
{
    public static class LoggerHelper
    {
        public static LogEventLevel GetLogLevel(string logLevel)
        {
            // Any other text, including "verbose", falls back to Error.
            return logLevel.ToLowerInvariant() switch
            {
                "debug" => LogEventLevel.Debug,
                "info" => LogEventLevel.Information,
                "information" => LogEventLevel.Information,
                "warn" => LogEventLevel.Warning,
                "warning" => LogEventLevel.Warning,
                "error" => LogEventLevel.Error,
                "fatal" => LogEventLevel.Fatal,
                _ => LogEventLevel.Error
            };
        }
    }
}
