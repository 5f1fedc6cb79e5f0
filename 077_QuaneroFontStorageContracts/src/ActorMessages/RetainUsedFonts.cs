/*
 * Retain request for one retainer id; the reply holds updated count and exception.
 */
namespace Quanero.FontStorage.Contracts.ActorMessages;

public class RetainUsedFonts(string retainerId)
{
    public string RetainerId { get; } = retainerId;
}

public class RetainUsedFontsResponse
{
    public int UpdatedCount { get; set; }
    public Exception Exception { get; set; }
}
