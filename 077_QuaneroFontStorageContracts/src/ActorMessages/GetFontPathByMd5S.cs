/*
 * Request for file paths of fonts by MD5, and a reply with a path dictionary plus optional
 * exception.
 */
namespace Quanero.FontStorage.Contracts.ActorMessages;

public class GetFontPathByMd5S(IEnumerable<string> fontMd5s)
{
    public IEnumerable<string> FontMd5s { get; } = fontMd5s;
}

public class GetFontPathByMd5SResponse(Dictionary<string, string> fontPaths, Exception? exception = null)
{
    public Dictionary<string, string> FontPaths { get; } = fontPaths;
    public Exception? Exception { get; set; } = exception;
}
