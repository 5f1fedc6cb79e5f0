/*
 * Holds one platform's user and system path patterns, which may contain {variable} placeholders.
 */
using System.Collections.Generic;

namespace Quanero.FontCacheCleanup.Core.Models
{
    public record FontCachePlatformPaths
    {
        public required List<string> UserPaths { get; init; }
        public required List<string> SystemPaths { get; init; }
    }
}
