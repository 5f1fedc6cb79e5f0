/*
 * Turns the assembly's embedded JSON into concrete cache path patterns for the running platform.
 * Load deserializes the resource into FontCachePathsConfig. BuildRuntimeVariables maps placeholder
 * names to folder paths for the platform. ResolvePaths substitutes those values into each pattern
 * and normalises separators. The calls share no state; a caller runs them in that order.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using Quanero.FontCacheCleanup.Core.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.FontCacheCleanup.Core.Services
{
    public static class FontCachePathsConfigHelper
    {
        private const string EmbeddedResourceName = "Quanero.FontCacheCleanup.Core.font-cache-paths.json";

        /// <summary>
        /// Case-insensitive property matching lets keys such as userPaths bind to the UserPaths
        /// property.
        /// </summary>
        private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
        };

        public static FontCachePathsConfig Load()
        {
            var assembly = typeof(FontCachePathsConfigHelper).Assembly;
            // A missing resource and a JSON null document both raise InvalidOperationException, so
            // Load never returns null.
            using var stream = assembly.GetManifestResourceStream(EmbeddedResourceName)
                ?? throw new System.InvalidOperationException(
                    "Embedded resource 'Quanero.FontCacheCleanup.Core.font-cache-paths.json' not found.");

            return JsonSerializer.Deserialize<FontCachePathsConfig>(stream, _jsonOptions)
                ?? throw new System.InvalidOperationException("Failed to deserialize font cache paths config.");
        }

        public static Dictionary<string, string> BuildRuntimeVariables(
            IPathHelper pathHelper,
            IEnvironmentWrapper environmentWrapper,
            Platform platform)
        {
            var variables = new Dictionary<string, string>(
                System.StringComparer.OrdinalIgnoreCase);

            // Every platform other than MacOS gets the Windows variable set, so callers must pick
            // the config section with the same test.
            if (platform != Platform.MacOS)
            {
                variables["appData"] = pathHelper.GetFolderPath(WinFolder.RoamingAppData);
                variables["localAppData"] = pathHelper.GetFolderPath(WinFolder.LocalAppData);
                // Falls back to C:\Windows when WINDIR is unset.
                variables["winDir"] = environmentWrapper.GetEnvironmentVariable("WINDIR") ?? "C:\\Windows";
                variables["programData"] = pathHelper.GetFolderPath(WinFolder.ProgramData);
                variables["programFiles"] = pathHelper.GetFolderPath(WinFolder.ProgramFiles);
            }
            else
            {
                variables["home"] = pathHelper.GetFolderPath(MacFolder.Home);
            }

            return variables;
        }

        public static List<string> ResolvePaths(
            List<string> patterns,
            Dictionary<string, string> variables)
        {
            var resolved = new List<string>(patterns.Count);
            foreach (var pattern in patterns)
            {
                var path = ResolveVariables(pattern, variables);
                if (Path.DirectorySeparatorChar != '/')
                {
                    path = path.Replace('/', Path.DirectorySeparatorChar);
                }

                resolved.Add(path);
            }

            return resolved;
        }

        private static string ResolveVariables(
            string input,
            Dictionary<string, string> variables)
        {
            var result = input;
            foreach (var (key, value) in variables)
            {
                // The interpolation builds the literal text {key}. Replace is ordinal and
                // case-sensitive, so a placeholder must match the key's spelling exactly despite
                // the case-insensitive dictionary. Unknown placeholders stay in the path as
                // written.
                result = result.Replace($"{{{key}}}", value);
            }

            return result;
        }
    }
}
