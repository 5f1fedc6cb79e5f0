/*
 * Summary of a finished stream sink, with a log-string helper. Defaults assume success and stamp
 * the start time at creation.
 */
namespace Quanero.FontStorage.Contracts.Models;

public class FontStorageStreamSinkDetails
{
    public bool SourceSucceeded { get; set; } = true;
    public Exception? SourceException { get; set; }
    public DateTimeOffset SourceStartTime { get; set; } = DateTimeOffset.UtcNow;
    public int ProcessedFontsCount { get; set; }
    /// <summary>
    /// Builds a new instance on every read, so callers never share one mutable object.
    /// </summary>
    public static FontStorageStreamSinkDetails Empty => new();
}

public static class FontStorageStreamSinkDetailsExtensions 
{
    public static string ToLogString(this FontStorageStreamSinkDetails details)
    {
        var sourceErr = details.SourceException?.Message ?? string.Empty;

        return $"Processed={details.ProcessedFontsCount}, " +
               $"SourceSucceeded={details.SourceSucceeded}, " +
               $"SourceError={sourceErr}";
    }
}
