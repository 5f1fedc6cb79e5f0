/*
 * Decides whether a filesystem path lies under one of the configured allowed directory prefixes.
 * The constructor picks the platform, expands the placeholders in that platform's prefix list,
 * drops blank entries and normalizes separators once. IsPathAllowed then expands each candidate to
 * a full path and checks it against that cached list.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.SystemIOBridge.Contracts.Config;
using Quanero.SystemIOBridge.Contracts.Interfaces;

namespace Quanero.SystemIOBridge.Core.Services;

public class AllowedPathsValidator : IAllowedPathsValidator
{
    private readonly List<string> _resolvedPrefixes;
    private readonly StringComparison _comparison;
    private readonly ILogger<AllowedPathsValidator> _logger;

    public AllowedPathsValidator(IOptions<SystemIOBridgeConfig> config, ILogger<AllowedPathsValidator> logger)
        : this(config, logger, null) { }

    internal AllowedPathsValidator(IOptions<SystemIOBridgeConfig> config, ILogger<AllowedPathsValidator> logger, string? platformOverride)
    {
        _logger = logger;

        // With no override the running OS decides, so any non-Windows system, Linux included,
        // takes the mac prefix list.
        var isMac = platformOverride switch
        {
            "mac" => true,
            "win" => false,
            null => !OperatingSystem.IsWindows(),
            _ => throw new ArgumentException($"Unknown platform override: {platformOverride}", nameof(platformOverride)),
        };
        // Prefix matching is case-sensitive on mac and case-insensitive on Windows.
        _comparison = isMac ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

        var rawPrefixes = isMac ? (config.Value.AllowedPathPrefixes?.Mac ?? []) : (config.Value.AllowedPathPrefixes?.Win ?? []);
        // Blank entries are dropped after placeholder expansion, and trailing separators are
        // trimmed so the boundary check in IsPathAllowed compares like with like.
        _resolvedPrefixes = rawPrefixes
            .Select(ResolveVariables)
            .Where(p => !string.IsNullOrWhiteSpace(p))
            .Select(NormalizeSeparators)
            .ToList();

        _logger.LogInformation("[SIO-ALLOWLIST] Initialized with {Count} allowed prefixes for {Platform}",
            _resolvedPrefixes.Count, isMac ? "macOS" : "Windows");
    }

    public bool IsPathAllowed(string normalizedPath)
    {
        if (string.IsNullOrWhiteSpace(normalizedPath))
            return false;

        // An empty prefix list allows every path and logs a warning on each call.
        if (_resolvedPrefixes.Count == 0)
        {
            _logger.LogWarning("[SIO-ALLOWLIST] No allowed prefixes configured — all paths are allowed by default");
            return true;
        }

        // GetFullPath resolves relative paths against the current directory and collapses ".."
        // segments before comparison.
        var full = NormalizeSeparators(Path.GetFullPath(normalizedPath));

        foreach (var prefix in _resolvedPrefixes)
        {
            if (full.StartsWith(prefix, _comparison))
            {
                // With prefix "/Users/me/Docs", the path "/Users/me/Docs" matches exactly here,
                // and "/Users/me/Docs/a" passes the separator check below.
                if (full.Length == prefix.Length)
                    return true;

                // With that prefix, "/Users/me/Docs2" is rejected because the next character is
                // '2', not a separator.
                var next = full[prefix.Length];
                if (next == Path.DirectorySeparatorChar || next == Path.AltDirectorySeparatorChar)
                    return true;
            }
        }

        _logger.LogWarning("[SIO-ALLOWLIST] Path rejected: {Path}", normalizedPath);
        return false;
    }

    public IReadOnlyList<string> GetResolvedPrefixes() => _resolvedPrefixes.AsReadOnly();

    private static string ResolveVariables(string template)
    {
        var resolved = template;

        var userHome = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        // A placeholder stays in the text unchanged when its folder path comes back empty.
        if (!string.IsNullOrEmpty(userHome))
            resolved = resolved.Replace("{UserHome}", userHome, StringComparison.OrdinalIgnoreCase);

        var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        if (!string.IsNullOrEmpty(programFiles))
            resolved = resolved.Replace("{ProgramFiles}", programFiles, StringComparison.OrdinalIgnoreCase);

        var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        if (!string.IsNullOrEmpty(appData))
            resolved = resolved.Replace("{AppData}", appData, StringComparison.OrdinalIgnoreCase);

        return resolved;
    }

    private static string NormalizeSeparators(string path)
    {
        return path
            .Replace('\\', Path.DirectorySeparatorChar)
            .Replace('/', Path.DirectorySeparatorChar)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
    }
}
