/*
 * Holds the scope key "SkipLogRateLimit", taken from the constant's own name.
 */
namespace Quanero.Logger.Contracts.Constants;

public static class LoggingProperties
{
    public const string SkipLogRateLimit = nameof(SkipLogRateLimit);
} 
