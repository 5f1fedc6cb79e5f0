/*
 * Loads a JSON plugin catalog embedded in this assembly and turns it into concrete filesystem
 * paths and process names for one platform. Most queries start from EnumerateAppVersions, which
 * pairs each app that has a config for the platform with every supported version.
 * EnumerateResolvedApps then expands the platform's app path pattern, and callers build
 * executable, plugin-file, resource-folder or process-name strings from that directory. The
 * {appName} and {version} placeholders are filled first, then runtime variables such as those from
 * BuildRuntimeVariables. MatchRunningApps compares running processes' executable paths with the
 * built executable paths to report which known app versions are running.
 */
using System.Globalization;
using System.Text.Json;
using Quanero.Shareable.Contracts;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.Shareable.Core;

public static class PluginsConfigHelper
{
    /// <summary>
    /// Manifest resource name, which must match the assembly's embedded resource name exactly, or
    /// Load throws.
    /// </summary>
    private const string EmbeddedResourceName = "Quanero.Shareable.Core.plugins-config.json";

    /// <summary>
    /// Case-insensitive property matching lets camelCase JSON keys bind to the PascalCase model
    /// properties.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonOptions = new()
    {
        PropertyNameCaseInsensitive = true
    };

    public static PluginsConfig Load()
    {
        // GetManifestResourceStream returns null when no resource has this name, so the null is
        // turned into an exception instead of a null stream reaching Deserialize.
        using var stream = typeof(PluginsConfigHelper).Assembly
            .GetManifestResourceStream(EmbeddedResourceName)
            ?? throw new InvalidOperationException($"Embedded resource '{EmbeddedResourceName}' not found.");
        // Deserialize returns null for a JSON "null" document; that case is also rejected, so
        // callers always get a non-null config.
        return JsonSerializer.Deserialize<PluginsConfig>(stream, _jsonOptions)
            ?? throw new InvalidOperationException("Failed to deserialize plugins config.");
    }

    public static Dictionary<string, string> BuildRuntimeVariables(IPathHelper pathHelper, Platform platform)
    {
        // Any platform other than Mac gets the Windows keys.
        if (platform != Platform.Mac)
        {
            // The keys must match the {key} placeholders in the config text exactly, because
            // ResolveVariables uses case-sensitive string.Replace even though this dictionary's
            // lookups ignore case.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["programFiles"] = pathHelper.GetFolderPath(WinFolder.ProgramFiles),
                ["appData"] = pathHelper.GetFolderPath(WinFolder.RoamingAppData)
            };
        }
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["applications"] = pathHelper.GetFolderPath(MacFolder.Applications),
            ["userApplicationSupport"] = pathHelper.GetFolderPath(MacFolder.ApplicationSupport),
        };
    }

    // ---- Resolution helpers ----

    /// <summary>Returns every process name known from the config across all supported versions for the given platform.</summary>
    public static IReadOnlyList<string> GetAllProcessNames(PluginsConfig config, Platform platform)
    {
        // A case-insensitive set collapses names that repeat across versions. For example, a
        // Windows executable "App.exe" yields "App" for every supported version but is stored only
        // once.
        var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var (app, platConfig, version) in EnumerateAppVersions(config, platform))
        {
            var pn = DeriveProcessName(app, platConfig, platform, config, version);
            if (!string.IsNullOrEmpty(pn)) names.Add(pn);
        }
        // The result is copied to an array, and its order follows the set's enumeration, not the
        // config order.
        return names.ToArray();
    }

    /// <summary>Returns every resolved executable path (appPath + executable) across all supported versions for the given platform.</summary>
    public static IReadOnlyList<string> GetAllExecutablePaths(PluginsConfig config, Platform platform, Dictionary<string, string>? variables = null)
    {
        // No de-duplication here: each app and version pair whose app directory resolves
        // contributes one path.
        var paths = new List<string>();
        foreach (var (app, platConfig, version, appDir) in EnumerateResolvedApps(config, platform, variables))
        {
            var exePath = ResolveExecutablePath(app, platConfig, platform, config, version, appDir);
            if (!string.IsNullOrEmpty(exePath)) paths.Add(exePath);
        }
        return paths;
    }

    /// <summary>Returns all plugin destination paths across all versions and apps (both plugin file and Resources folder entries).</summary>
    public static IReadOnlyList<string> GetAllPluginPaths(PluginsConfig config, Platform platform, Dictionary<string, string> variables)
    {
        return CollectPluginPaths(config, platform, variables);
    }

    /// <summary>Returns plugin paths for a specific app installation (filtered by app and version).</summary>
    public static IReadOnlyList<string> GetPluginPathsForApp(PluginsConfig config, Platform platform, Dictionary<string, string> variables, string appId, int version)
    {
        return CollectPluginPaths(config, platform, variables, appId, version);
    }

    /// <summary>
    /// Shared by both plugin-path queries. With null filters every resolved app and version is
    /// included; with filters, only the entry whose Id matches (ignoring case) and whose version is
    /// equal.
    /// </summary>
    private static List<string> CollectPluginPaths(PluginsConfig config, Platform platform, Dictionary<string, string> variables, string? appIdFilter = null, int? versionFilter = null)
    {
        var paths = new List<string>();
        var prefix = config.Config.PluginPrefix;
        foreach (var (app, platConfig, version, appDir) in EnumerateResolvedApps(config, platform, variables))
        {
            if (appIdFilter is not null && !string.Equals(app.Id, appIdFilter, StringComparison.OrdinalIgnoreCase))
                continue;
            if (versionFilter.HasValue && version != versionFilter.Value)
                continue;

            // A per-app subfolder overrides the platform default; if both are empty the app is
            // skipped entirely, including its resources folder.
            var subfolder = !string.IsNullOrEmpty(platConfig.PluginSubfolder) ? platConfig.PluginSubfolder : GetDefaultPluginSubfolder(platform, config);
            if (string.IsNullOrEmpty(subfolder)) continue;

            var pluginsDir = Path.Combine(appDir, subfolder);
            // Example: prefix "QP", shortCode "PS", version 2024, empty suffix and extension
            // "plugin" give "QPPS2024.plugin".
            var pluginFileName = BuildPluginFileName(prefix, app.ShortCode, version, platConfig, platform, config);
            if (!string.IsNullOrEmpty(pluginFileName))
            {
                paths.Add(Path.Combine(pluginsDir, pluginFileName));
            }
            // The resources folder is added even when no plugin file name could be built, because
            // only the extension check guards the file entry.
            if (platConfig.HasResourcesFolder)
            {
                var resourceFolderName = BuildResourceFolderName(prefix, app.ShortCode, version, platConfig, platform, config);
                paths.Add(Path.Combine(pluginsDir, resourceFolderName));
            }
        }
        return paths;
    }

    /// <summary>Returns the destination paths for panel folders.</summary>
    public static IReadOnlyList<string> GetPanelPaths(PluginsConfig config, Platform platform, Dictionary<string, string>? variables = null)
    {
        // Missing panel sections, platform entries or destinations give an empty list rather than
        // an exception.
        if (config.Panels is null) return Array.Empty<string>();
        var panelConfig = platform == Platform.Mac ? config.Panels.Mac : config.Panels.Win;
        if (panelConfig is null || string.IsNullOrEmpty(panelConfig.Destination)) return Array.Empty<string>();
        // If variables is null, placeholders in the destination stay as literal text.
        var dest = ResolveVariables(panelConfig.Destination, variables);
        var paths = new List<string>();
        foreach (var item in config.Panels.Items)
        {
            paths.Add(Path.Combine(dest, item.FolderName));
        }
        return paths;
    }

    /// <summary>
    /// Matches running processes against known apps from config. Returns matched app info
    /// for each running process that corresponds to a known app.
    /// Uses executable paths from configured locations for accurate matching.
    /// </summary>
    public static IReadOnlyList<RunningAppMatch> MatchRunningApps(PluginsConfig config, Platform platform, IReadOnlyList<ProcessInfo> runningProcesses, Dictionary<string, string> variables)
    {
        // An empty process list returns early without building the known-app list.
        if (runningProcesses.Count == 0) return Array.Empty<RunningAppMatch>();

        var knownApps = BuildKnownAppsList(config, platform, variables);
        return FindMatches(knownApps, runningProcesses);
    }

    /// <summary>
    /// Yields the cross product of apps and supported versions, skipping apps with no config for
    /// the platform. For example, three apps with a Mac entry and versions [2023, 2024] give six
    /// tuples.
    /// </summary>
    private static IEnumerable<(PluginApp App, PluginAppPlatformConfig? PlatConfig, int Version)> EnumerateAppVersions(PluginsConfig config, Platform platform)
    {
        foreach (var app in config.Apps)
        {
            // Non-Mac platforms use the Win config, matching BuildRuntimeVariables and
            // GetPlatformConfig.
            if (platform != Platform.Mac)
            {
                if (app.Win is not null)
                {
                    foreach (var v in config.Config.SupportedVersions)
                    {
                        yield return (app, app.Win, v);
                    }
                }
                continue;
            }

            if (app.Mac is not null)
            {
                foreach (var v in config.Config.SupportedVersions)
                {
                    yield return (app, app.Mac, v);
                }
            }
        }
    }

    /// <summary>
    /// Drops any pair whose app directory resolves to empty, which happens for every app when the
    /// platform defaults have no AppPathPattern.
    /// </summary>
    private static IEnumerable<(PluginApp App, PluginAppPlatformConfig? PlatConfig, int Version, string AppDir)> EnumerateResolvedApps(PluginsConfig config, Platform platform, Dictionary<string, string>? variables = null)
    {
        foreach (var (app, platConfig, version) in EnumerateAppVersions(config, platform))
        {
            var appDir = ResolveAppPath(app, platform, config, version, variables);
            if (string.IsNullOrEmpty(appDir)) continue;

            yield return (app, platConfig, version, appDir);
        }
    }

    /// <summary>
    /// Builds one entry per app and version whose executable path resolves. ProcessKey, such as
    /// "Name 2024", is the identity used to match each app version at most once.
    /// </summary>
    private static List<(string ExePath, string ProcessKey, string AppId, bool IsMacBundle, int Version)> BuildKnownAppsList(
        PluginsConfig config, Platform platform, Dictionary<string, string>? variables)
    {
        var knownApps = new List<(string ExePath, string ProcessKey, string AppId, bool IsMacBundle, int Version)>();

        foreach (var (app, platConfig, version, appDir) in EnumerateResolvedApps(config, platform, variables))
        {
            var exePath = ResolveExecutablePath(app, platConfig, platform, config, version, appDir);
            if (string.IsNullOrEmpty(exePath)) continue;

            var processKey = $"{app.DisplayName} {version}";
            // A Mac path ending in ".app" is a bundle directory, so running processes are matched
            // by prefix rather than by equality.
            var isMacBundle = platform == Platform.Mac && exePath.EndsWith(".app", StringComparison.OrdinalIgnoreCase);
            knownApps.Add((exePath, processKey, app.Id, isMacBundle, version));
        }

        return knownApps;
    }

    /// <summary>
    /// Processes are scanned in list order, so the first matching process wins for each ProcessKey.
    /// A single process can still match several known entries if their keys differ.
    /// </summary>
    private static IReadOnlyList<RunningAppMatch> FindMatches(
        List<(string ExePath, string ProcessKey, string AppId, bool IsMacBundle, int Version)> knownApps,
        IReadOnlyList<ProcessInfo> runningProcesses)
    {
        var matchedByProcessKey = new Dictionary<string, RunningAppMatch>(StringComparer.OrdinalIgnoreCase);
        foreach (var process in runningProcesses)
        {
            // Processes without an executable path can never match and are skipped.
            if (string.IsNullOrEmpty(process.ExecutablePath)) continue;

            foreach (var known in knownApps)
            {
                if (matchedByProcessKey.ContainsKey(known.ProcessKey)) continue; // Already matched this app
                if (!IsProcessMatch(process.ExecutablePath, known.ExePath, known.IsMacBundle)) continue;

                // The key is set at most once, because the ContainsKey check above skips keys that
                // already have a match.
                matchedByProcessKey[known.ProcessKey] = new RunningAppMatch(known.ProcessKey, process.Id, known.AppId, known.Version);
            }
        }

        return matchedByProcessKey.Values.ToArray();
    }

    private static bool IsProcessMatch(string processPath, string knownPath, bool isMacBundle)
    {
        // For bundles, "/Applications/X.app" matches "/Applications/X.app/Contents/MacOS/X"; the
        // added "/" stops "/Applications/X.app2/..." from matching. Both branches ignore case.
        return isMacBundle
            ? processPath.StartsWith(knownPath + "/", StringComparison.OrdinalIgnoreCase)
            : string.Equals(processPath, knownPath, StringComparison.OrdinalIgnoreCase);
    }

    private static PluginAppPlatformConfig? GetPlatformConfig(PluginApp app, Platform platform)
    {
        return platform == Platform.Mac ? app.Mac : app.Win;
    }

    /// <summary>
    /// Returns "" when the platform has no app path pattern; EnumerateResolvedApps treats that as
    /// "not installable here".
    /// </summary>
    private static string ResolveAppPath(PluginApp app, Platform platform, PluginsConfig config, int version, Dictionary<string, string>? variables)
    {
        var defaults = GetPlatformDefaults(config, platform);
        if (defaults?.AppPathPattern is null || string.IsNullOrEmpty(defaults.AppPathPattern)) return "";

        // Invariant culture keeps the version as plain digits whatever the current culture is.
        // Example: "{programFiles}\{appName} {version}" with name "App" and 2024 becomes
        // "{programFiles}\App 2024" before the runtime variables are applied.
        var resolved = defaults.AppPathPattern
            .Replace("{appName}", app.Name)
            .Replace("{version}", version.ToString(CultureInfo.InvariantCulture));

        return ResolveVariables(resolved, variables);
    }

    /// <summary>
    /// A per-app Executable overrides the platform pattern; if Executable is an absolute path,
    /// Path.Combine returns it unchanged and appDir is ignored.
    /// </summary>
    private static string ResolveExecutablePath(PluginApp app, PluginAppPlatformConfig platConfig, Platform platform, PluginsConfig config, int version, string appDir)
    {
        var exeSuffix = !string.IsNullOrEmpty(platConfig.Executable)
            ? platConfig.Executable
            : GetDefaultExecutablePath(app, platform, config, version);
        return string.IsNullOrEmpty(exeSuffix) ? "" : Path.Combine(appDir, exeSuffix);
    }

    /// <summary>
    /// Derives the process name from config for process monitoring (tracking and killing).
    /// Mac: strips .app from executable. Win: returns just the filename.
    /// </summary>
    private static string DeriveProcessName(PluginApp app, PluginAppPlatformConfig platConfig, Platform platform, PluginsConfig config, int version)
    {
        // On Windows only the Executable setting counts: its file name without extension, so
        // "bin\App.exe" gives "App". When it is empty, the app Name is used, and platform patterns
        // are not consulted.
        if (platform == Platform.Win)
        {
            var exeSuffix = !string.IsNullOrEmpty(platConfig.Executable) ? platConfig.Executable : "";
            return string.IsNullOrEmpty(exeSuffix) ? app.Name : Path.GetFileNameWithoutExtension(exeSuffix);
        }

        // Mac order of precedence: explicit ProcessName, then Executable without ".app", then the
        // expanded platform pattern without ".app", then a fixed fallback.
        if (!string.IsNullOrEmpty(platConfig.ProcessName)) return platConfig.ProcessName;
        if (!string.IsNullOrEmpty(platConfig.Executable) && platConfig.Executable.EndsWith(".app", StringComparison.OrdinalIgnoreCase))
        {
            // Removes the four-character ".app" suffix whatever its case, since the check above
            // ignored case.
            return platConfig.Executable[..^".app".Length];
        }

        var defaults = config.Config.PlatformDefaults?.Mac;
        if (defaults is not null && !string.IsNullOrEmpty(defaults.ExecutablePattern))
        {
            var pattern = defaults.ExecutablePattern
                .Replace("{appName}", app.Name)
                .Replace("{version}", version.ToString(CultureInfo.InvariantCulture));

            if (pattern.EndsWith(".app", StringComparison.OrdinalIgnoreCase))
            {
                pattern = pattern[..^".app".Length];
            }

            return pattern;
        }

        // Reached only when the Mac defaults have no ExecutablePattern; it combines fixed text
        // with the app name and version.
        return $"Adobe {app.Name} {version}";
    }

    private static string GetDefaultExecutablePath(PluginApp app, Platform platform, PluginsConfig config, int version)
    {
        var defaults = GetPlatformDefaults(config, platform);
        // Null defaults and an empty pattern both give "", which makes ResolveExecutablePath
        // return "" and the app version be skipped.
        if (string.IsNullOrEmpty(defaults?.ExecutablePattern)) return "";
        return defaults.ExecutablePattern
            .Replace("{appName}", app.Name)
            .Replace("{version}", version.ToString(CultureInfo.InvariantCulture));
    }

    private static string GetDefaultPluginSubfolder(Platform platform, PluginsConfig config)
    {
        return GetPlatformDefaults(config, platform)?.PluginSubfolderDefault ?? "";
    }

    private static PluginPlatformDefault? GetPlatformDefaults(PluginsConfig config, Platform platform)
    {
        return platform == Platform.Mac ? config.Config.PlatformDefaults?.Mac : config.Config.PlatformDefaults?.Win;
    }

    /// <summary>
    /// Without a PluginExtension no file name is built and "" is returned, so CollectPluginPaths
    /// adds no plugin file entry.
    /// </summary>
    private static string BuildPluginFileName(string prefix, string shortCode, int version, PluginAppPlatformConfig platConfig, Platform platform, PluginsConfig config)
    {
        if (string.IsNullOrEmpty(platConfig.PluginExtension)) return "";
        var suffix = GetEffectiveSuffix(platConfig, platform, config);
        return prefix + shortCode + version.ToString(CultureInfo.InvariantCulture) + suffix + "." + platConfig.PluginExtension;
    }

    /// <summary>
    /// Uses the same prefix, short code, version and suffix as the plugin file. For example, "QP",
    /// "PS", 2024 and an empty suffix give "(QPPS2024 Resources)".
    /// </summary>
    private static string BuildResourceFolderName(string prefix, string shortCode, int version, PluginAppPlatformConfig platConfig, Platform platform, PluginsConfig config)
    {
        // Resource folder: "(" + <prefix><shortCode><version><suffix> + " Resources)", no extension
        var name = prefix + shortCode + version.ToString(CultureInfo.InvariantCulture);
        var suffix = GetEffectiveSuffix(platConfig, platform, config);
        name += suffix;
        return "(" + name + " Resources)";
    }

    /// <summary>Returns the effective suffix: per-plugin override if set, otherwise platform default (may be empty).</summary>
    private static string GetEffectiveSuffix(PluginAppPlatformConfig platConfig, Platform platform, PluginsConfig config)
    {
        // Uses ?? rather than an emptiness check, so an explicitly empty per-plugin suffix
        // suppresses the platform default, while only a null suffix falls back to it.
        return platConfig.PluginSuffix ?? GetPlatformDefaults(config, platform)?.DefaultPluginSuffix ?? "";
    }

    private static string ResolveVariables(string input, Dictionary<string, string>? runtimeVariables)
    {
        // Null or empty input, or no variables, returns the input unchanged.
        if (string.IsNullOrEmpty(input) || runtimeVariables is null || runtimeVariables.Count == 0)
            return input;

        var result = input;
        foreach (var (key, value) in runtimeVariables)
        {
            // Each key is replaced once, in dictionary order. A value that itself contains
            // "{otherKey}" is expanded only if that key comes later.
            result = result.Replace("{" + key + "}", value);
        }
        return result;
    }
}
