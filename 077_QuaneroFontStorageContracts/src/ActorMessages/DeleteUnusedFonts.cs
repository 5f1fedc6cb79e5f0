/*
 * Request to delete unused fonts, defaulting to 30 days, where a null MD5 list becomes an empty
 * one; the reply holds a count and exception.
 */
namespace Quanero.FontStorage.Contracts.ActorMessages;

public class DeleteUnusedFonts(int daysCount = 30, IList<string> fontMd5s = null)
{
    public int DaysCount { get; } = daysCount;
    public IList<string> FontMd5s { get; } = fontMd5s ?? new List<string>();
}

public class DeleteFontResponse(int deletedCount = 0, Exception exception = null)
{
    public int DeletedCount { get; } = deletedCount;
    public Exception Exception { get; set; } = exception;
}
