/*
 * Supplies resolved user and system font cache patterns for the current platform.
 */
using System.Collections.Generic;

namespace Quanero.FontCacheCleanup.Core.Services
{
    public interface IFontCachePathProvider
    {
        List<string> GetUserCachePatterns();
        List<string> GetSystemCachePatterns();
    }
}
