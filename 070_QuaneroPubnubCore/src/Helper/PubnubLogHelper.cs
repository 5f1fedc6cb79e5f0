/*
 * Turns a configured log level name into a PubnubLogLevel, ignoring case and accepting common
 * short and long spellings.
 */
using PubnubApi;

namespace Quanero.Pubnub.Core.Helper;

public static class PubnubLogHelper
{
    public static PubnubLogLevel ParseLogLevel(string logLevel)
    {
        // Unknown text maps to None, and a null argument throws.
        return logLevel.ToLowerInvariant() switch
        {
            "error" or "err" => PubnubLogLevel.Error,
            "info" or "information" => PubnubLogLevel.Info,
            "warn" or "warning" => PubnubLogLevel.Warning,
            "debug" => PubnubLogLevel.Debug,
            "trace" => PubnubLogLevel.Trace,
            "*" => PubnubLogLevel.All,
            _ => PubnubLogLevel.None
        };
    }
}
