/*
 * File sink settings taken from LoggerDefaults: a path under the system temp folder, limits on log
 * file size and count, a message template, Information level and rate limiting off.
 */
using Quanero.Logger.Contracts.Constants;

namespace Quanero.Logger.Contracts.Config;

public class FileLoggerOptions : BaseLoggerOptions
{
    public string FilePath { get; set; } = LoggerDefaults.FilePath;
    public long FileSizeLimitInMb { get; set; } = LoggerDefaults.FileSizeLimitInMb;
    public int FileCountLimit { get; set; } = LoggerDefaults.FileCountLimit;
    public string MessageTemplate { get; set; } = LoggerDefaults.MessageTemplate;
    public override string LogLevel { get; set; } = LoggerDefaults.FileLoggerLogLevel;
    public override bool EnableRateLimiting { get; set; } = LoggerDefaults.EnableFileLoggerRateLimiting;
}
