/*
 * Expands one path pattern into the existing paths it matches.
 */
using System.Collections.Generic;

namespace Quanero.FontCacheCleanup.Core.Services
{
    public interface IGlobExpander
    {
        List<string> ExpandGlob(string pattern);
    }
}
