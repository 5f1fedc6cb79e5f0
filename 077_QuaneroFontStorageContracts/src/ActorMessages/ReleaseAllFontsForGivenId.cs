/*
 * Release request for one retainer id; the reply holds an updated count and exception.
 */
namespace Quanero.FontStorage.Contracts.ActorMessages;

public class ReleaseAllFontsForGivenId (string retainerId)
{
    public string RetainerId { get; } = retainerId;
}

public class ReleaseAllFontsForGivenIdResponse
{
    public int UpdatedCount { get; set; }
    public Exception Exception { get; set; }
}
