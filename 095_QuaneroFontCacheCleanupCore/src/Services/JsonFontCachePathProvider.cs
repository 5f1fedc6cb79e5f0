/*
 * Loads the embedded config and resolves its patterns once, in the constructor, for the platform
 * ISystemInfo reports. Any failure from Load therefore makes construction fail.
 */
using System.Collections.Generic;
using Quanero.FontCacheCleanup.Core;
using Quanero.FontCacheCleanup.Core.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.FontCacheCleanup.Core.Services
{
    public class JsonFontCachePathProvider : IFontCachePathProvider
    {
        private readonly List<string> _userPatterns;
        private readonly List<string> _systemPatterns;

        public JsonFontCachePathProvider(
            IPathHelper pathHelper,
            IEnvironmentWrapper environmentWrapper,
            ISystemInfo systemInfo)
        {
            var config = FontCachePathsConfigHelper.Load();
            var variables = FontCachePathsConfigHelper.BuildRuntimeVariables(pathHelper, environmentWrapper, systemInfo.Platform);

            // MacOS selects the Mac section and every other platform the Win section, matching the
            // variable set just built.
            FontCachePlatformPaths platformPaths = systemInfo.Platform == Platform.MacOS
                ? config.Mac
                : config.Win;

            _userPatterns = FontCachePathsConfigHelper.ResolvePaths(platformPaths.UserPaths, variables);
            _systemPatterns = FontCachePathsConfigHelper.ResolvePaths(platformPaths.SystemPaths, variables);
        }

        /// <summary>
        /// Each call returns the same stored list, so a caller's changes to it persist for later
        /// callers.
        /// </summary>
        public List<string> GetUserCachePatterns() => _userPatterns;
        public List<string> GetSystemCachePatterns() => _systemPatterns;
    }
}
