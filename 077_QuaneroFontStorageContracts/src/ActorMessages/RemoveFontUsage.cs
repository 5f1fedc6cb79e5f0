/*
 * Request listing font MD5s whose usage is removed; the reply holds any exception.
 */
namespace Quanero.FontStorage.Contracts.ActorMessages;

public class RemoveFontUsage (IList<string> fontMd5s)
{
    public IList<string> FontMd5s { get; } = fontMd5s;
}

public class RemoveFontUsageResponse
{
    public Exception? Exception { get; set; }
}
