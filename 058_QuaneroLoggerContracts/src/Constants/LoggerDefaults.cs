/*
 * Default values that the options classes assign to their properties at construction.
 */
namespace Quanero.Logger.Contracts.Constants;

public static class LoggerDefaults
{
    /// <summary>
    /// Built once, from the current system temp folder, when the class is first used.
    /// </summary>
    public static readonly string FilePath = $"{System.IO.Path.GetTempPath()}/logs/log-.txt";
    /// <summary>
    /// Serilog output template: month-day time with offset, three-letter level, source context,
    /// message, then any exception.
    /// </summary>
    public static readonly string MessageTemplate = "{Timestamp:MM-dd HH:mm:ss.fff zzz} [{Level:u3}] [{SourceContext}] {Message:lj}{NewLine}{Exception}";
    public static readonly int MaxEventsCount = 40;
    public static readonly double WindowTimeHrs = 8;
    
    public static readonly bool EnableDataDogRateLimiting = true;
    public static readonly bool EnableFileLoggerRateLimiting = false;
    public static readonly bool EnableConsoleLoggerRateLimiting = false;
    
    public static readonly int FileCountLimit = 7;
    public static readonly long FileSizeLimitInMb = 10;

    public static readonly string DataDogLogLevel = "Error";
    public static readonly string FileLoggerLogLevel = "Information";
    public static readonly string ConsoleLogLevel = "Debug";
}
