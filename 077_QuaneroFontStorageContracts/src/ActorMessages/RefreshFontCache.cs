/*
 * Per-user cache refresh request; the reply echoes the user id with a success flag.
 */
namespace Quanero.FontStorage.Contracts.ActorMessages;

public sealed class RefreshFontCache
{
    public required string UserId { get; init; }

    public RefreshFontCache() { }
}

public class RefreshFontCacheResponse
{
    public bool Success { get; set; }
    public required string UserId { get; set; }

}
