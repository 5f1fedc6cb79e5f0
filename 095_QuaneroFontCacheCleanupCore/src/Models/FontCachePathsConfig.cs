/*
 * Root of the embedded font cache path config: a version plus macOS and Windows path sets.
 */
namespace Quanero.FontCacheCleanup.Core.Models
{
    public record FontCachePathsConfig
    {
        public required string Version { get; init; }
        public required FontCachePlatformPaths Mac { get; init; }
        public required FontCachePlatformPaths Win { get; init; }
    }
}
