/*
 * String constants for the tag values used on metadata fetch requests.
 */
namespace Quanero.FontStorage.Contracts.ActorMessages;

public static class FontMetadataFetchTags
{
    public const string User = "user";
    public const string Background  = "background";
}
