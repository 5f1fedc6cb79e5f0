/*
 * Turns the configured plugin apps, their sources and the panels into lists of copy or delete
 * operations for a set of requested app versions, plus one metadata entry per attempted item and a
 * flag saying whether elevation is needed. BuildCopyItems and BuildDeleteItems walk the targets in
 * order, resolve each destination and source from per-platform config, platform defaults and
 * `{token}` templates, and gate every destination through the allowed-paths validator before
 * adding an item. Windows resources folders and matching panels are added after the plugin
 * entries. The platform, separator and special folders are fixed at construction and shared by
 * every path helper.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.SystemIOBridge.Contracts.Config;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Core.Services;

/// <summary>
/// Resolves shell plugin, resources folder, and panel paths from config
/// for the CreatePluginManifest CopyItem/DeleteItem architecture.
/// </summary>
public class PluginPathResolver
{
    /// <summary>
    /// These three type strings tag every metadata entry so plugin, resources-folder and panel
    /// results can be told apart in one list.
    /// </summary>
    private const string PluginItemType = "plugin";
    private const string ResourcesItemType = "resources";
    private const string PanelItemType = "panel";
    private readonly PluginConfig _pluginConfig;
    private readonly IAllowedPathsValidator _allowedPathsValidator;
    private readonly ILogger<PluginPathResolver> _logger;
    /// <summary>
    /// Only ever "mac" or "win"; it selects which per-app block, platform defaults entry, source
    /// config entry and panel config are read.
    /// </summary>
    private readonly string _platform;
    private readonly string _userHome;
    private readonly string _programFiles;
    private readonly string _appData;
    /// <summary>
    /// Backslash whenever the platform is "win"; for "mac" it is the host's own separator, so a
    /// "mac" override on a Windows host still joins with backslashes.
    /// </summary>
    private readonly char _sep;

    /// <summary>
    /// Passes a null override, so the platform follows the host operating system.
    /// </summary>
    public PluginPathResolver(
        IOptions<PluginConfig> pluginConfigOptions,
        IAllowedPathsValidator allowedPathsValidator,
        ILogger<PluginPathResolver> logger)
        : this(pluginConfigOptions, allowedPathsValidator, logger, null)
    {
    }

    internal PluginPathResolver(
        IOptions<PluginConfig> pluginConfigOptions,
        IAllowedPathsValidator allowedPathsValidator,
        ILogger<PluginPathResolver> logger,
        string? platformOverride)
    {
        _pluginConfig = pluginConfigOptions.Value;
        _allowedPathsValidator = allowedPathsValidator;
        _logger = logger;
        // A null override makes every non-Windows host, Linux included, count as "mac"; any
        // override other than "mac" or "win" throws ArgumentException.
        var isMac = platformOverride switch
        {
            "mac" => true,
            "win" => false,
            null => !OperatingSystem.IsWindows(),
            _ => throw new ArgumentException($"Unknown platform override: {platformOverride}", nameof(platformOverride))
        };
        _platform = isMac ? "mac" : "win";
        _sep = _platform == "win" ? '\\' : Path.DirectorySeparatorChar;

        // Captured once here, so later environment changes are not seen; ResolveVariables
        // substitutes these values and IsUnderUserHome compares against the user profile.
        _userHome = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        _programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        _appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
    }

    /// <summary>
    /// Builds CopyItem and metadata lists for create-plugin-manifest.
    /// </summary>
    public (List<CopyItem> Items, List<PluginOperationResult> Metadata, bool RequiresElevation) BuildCopyItems(
        List<PluginAppTarget> apps,
        bool includePanels)
    {
        // Targets are handled in input order, and metadata keeps that order, with any panel
        // entries appended after all app entries.
        var items = new List<CopyItem>();
        var metadata = new List<PluginOperationResult>();
        var requiresElevation = false;

        foreach (var target in apps)
        {
            // An unknown app id gets an AppNotFound error and no items, while a virtual plugin is
            // skipped with no metadata at all.
            var app = FindApp(target.AppId);
            if (app == null)
            {
                metadata.Add(CreateErrorResult(target, PluginItemType, "AppNotFound", $"App '{target.AppId}' not found in config"));
                continue;
            }

            if (app.IsVirtualPlugin)
                continue;

            var destPath = GetPluginDestinationPath(app, target.Version);
            var sourcePath = GetPluginSourcePath(app, target.Version);

            // The destination is checked before the source, so a disallowed destination reports
            // PathNotAllowed even when the source is also unresolved; either failure skips the
            // resources step for this target.
            if (!ValidatePath(destPath, target, PluginItemType, metadata))
                continue;

            if (string.IsNullOrWhiteSpace(sourcePath))
            {
                metadata.Add(CreateErrorResult(target, PluginItemType, "SourceNotConfigured", $"Plugin source path could not be resolved for app '{target.AppId}' v{target.Version}"));
                continue;
            }

            items.Add(new CopyItem { Source = sourcePath, Destination = destPath, Overwrite = true });
            metadata.Add(CreateSuccessResult(target, PluginItemType, sourcePath, destPath));

            // Elevation is only flagged when the app says it needs it and the destination falls
            // outside the user's home.
            if (app.RequiresElevation && !IsUnderUserHome(destPath))
                requiresElevation = true;

            AddResourcesCopyIfNeeded(app, target, items, metadata);
        }

        // Panels are picked from the raw target list, so ids that were unknown or virtual above
        // can still select panels.
        if (includePanels)
            AddPanelCopyItems(apps, items, metadata, ref requiresElevation);

        return (items, metadata, requiresElevation);
    }

    /// <summary>
    /// Builds DeleteItem and metadata lists for delete-plugin-manifest.
    /// </summary>
    public (List<DeleteItem> Items, List<PluginOperationResult> Metadata, bool RequiresElevation) BuildDeleteItems(
        List<PluginAppTarget> apps,
        bool includePanels)
    {
        // Mirrors BuildCopyItems, but no source is resolved, so a delete can succeed for an app
        // whose source is not configured.
        var items = new List<DeleteItem>();
        var metadata = new List<PluginOperationResult>();
        var requiresElevation = false;

        foreach (var target in apps)
        {
            var app = FindApp(target.AppId);
            if (app == null)
            {
                metadata.Add(CreateErrorResult(target, PluginItemType, "AppNotFound", $"App '{target.AppId}' not found in config"));
                continue;
            }

            if (app.IsVirtualPlugin)
                continue;

            var destPath = GetPluginDestinationPath(app, target.Version);

            if (!ValidatePath(destPath, target, PluginItemType, metadata))
                continue;

            items.Add(new DeleteItem { Path = destPath, Recursive = true });
            metadata.Add(CreateDeleteSuccessResult(target, PluginItemType, destPath));

            if (app.RequiresElevation && !IsUnderUserHome(destPath))
                requiresElevation = true;

            AddResourcesDeleteIfNeeded(app, target, items, metadata);
        }

        if (includePanels)
            AddPanelDeleteItems(apps, items, metadata, ref requiresElevation);

        return (items, metadata, requiresElevation);
    }

    /// <summary>
    /// Ids match case-insensitively and the first match wins, so a later duplicate id in config is
    /// never used.
    /// </summary>
    private PluginAppConfig? FindApp(string appId)
        => _pluginConfig.Apps.FirstOrDefault(a => string.Equals(a.Id, appId, StringComparison.OrdinalIgnoreCase));

    private string GetPluginDestinationPath(PluginAppConfig app, int version)
    {
        var appPath = GetAppPath(app, version);
        var platConfig = GetPlatformConfig(app);
        // Per-app subfolder, then the platform default, then empty; an empty subfolder simply
        // drops out in JoinPath.
        var pluginSubfolder = platConfig?.PluginSubfolder ?? GetPlatformDefaults()?.PluginSubfolderDefault ?? "";
        var fileName = GetPluginFileName(app, version);
        return JoinPath(appPath, pluginSubfolder, fileName);
    }

    private string GetPluginSourcePath(PluginAppConfig app, int version)
    {
        // App source falls back to the default source; each miss below returns an empty string,
        // which callers report as SourceNotConfigured.
        var sourceName = app.Source ?? _pluginConfig.Config.DefaultSource;
        if (!_pluginConfig.Sources.TryGetValue(sourceName, out var source))
            return "";

        // The type must equal "filesystem" exactly (ordinal, case-sensitive) and the source must
        // carry per-platform config.
        if (source.Type != "filesystem" || source.Config == null)
            return "";

        if (!source.Config.TryGetValue(_platform, out var config))
            return "";

        // A missing basePath gives "", and JoinPath then yields just "plugins" plus the file name,
        // a relative path.
        var basePath = ResolveVariables(config.GetValueOrDefault("basePath", ""));
        var fileName = GetPluginFileName(app, version);
        return JoinPath(basePath, "plugins", fileName);
    }

    private string GetAppPath(PluginAppConfig app, int version)
    {
        var platConfig = GetPlatformConfig(app);
        // An explicit per-app AppPath bypasses the defaults pattern entirely, and the version is
        // not applied to it.
        if (platConfig?.AppPath != null)
            return ResolveVariables(platConfig.AppPath);

        var defaults = GetPlatformDefaults();
        if (defaults == null) return "";

        var appBaseDir = ResolveVariables(defaults.AppBaseDir);
        // Example: AppBaseDir "{programFiles}" and pattern "{appBaseDir}\{appName} {version}" with
        // Name "Foo", version 7 give "<ProgramFiles>\Foo 7"; these three tokens are replaced
        // case-sensitively.
        var path = defaults.AppPathPattern
            .Replace("{appBaseDir}", appBaseDir)
            .Replace("{appName}", app.Name)
            .Replace("{version}", version.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // A second variable pass resolves tokens that arrived through the pattern or the app name.
        return ResolveVariables(path);
    }

    private string GetPluginFileName(PluginAppConfig app, int version)
    {
        var platConfig = GetPlatformConfig(app);
        var prefix = _pluginConfig.Config.PluginPrefix;
        var shortCode = app.ShortCode;
        // Extension defaults to "plugin" when the platform block or its extension is absent.
        var plugExt = platConfig?.PluginExtension ?? "plugin";

        var suffix = GetEffectiveSuffix(platConfig);
        // Example on Windows with prefix "Q", ShortCode "AB", version 12 and no suffix set:
        // "QAB12x64.plugin".
        return $"{prefix}{shortCode}{version}{suffix}.{plugExt}";
    }

    private string GetResourcesFolderPath(PluginAppConfig app, int version)
    {
        var appPath = GetAppPath(app, version);
        var platConfig = GetPlatformConfig(app);
        var pluginSubfolder = platConfig?.PluginSubfolder ?? GetPlatformDefaults()?.PluginSubfolderDefault ?? "";
        var prefix = _pluginConfig.Config.PluginPrefix;
        var shortCode = app.ShortCode;
        var suffix = GetEffectiveSuffix(platConfig);
        var appDirName = $"{prefix}{shortCode}{version}{suffix}";
        // Sits beside the plugin file; with the example values it is "(QAB12x64 Resources)" in the
        // same subfolder.
        return JoinPath(appPath, pluginSubfolder, $"({appDirName} Resources)");
    }

    private string GetEffectiveSuffix(PluginPlatformAppConfig? platConfig)
    {
        // Any non-null suffix, even an empty string, overrides the platform default of "x64" on
        // Windows and "" on mac.
        if (platConfig?.PluginSuffix != null)
            return platConfig.PluginSuffix;
        return _platform == "win" ? "x64" : "";
    }

    private string GetPanelDestinationPath(PluginPanelItem panel)
    {
        // A missing panel config gives an empty destination root, leaving only the folder name as
        // the path.
        var config = _platform == "mac" ? _pluginConfig.Panels.Mac : _pluginConfig.Panels.Win;
        var destRoot = ResolveVariables(config?.Destination ?? "");
        return JoinPath(destRoot, panel.FolderName);
    }

    private string GetPanelSourcePath(PluginPanelItem panel)
    {
        var sourceName = panel.Source ?? _pluginConfig.Config.DefaultSource;
        if (!_pluginConfig.Sources.TryGetValue(sourceName, out var source))
            return "";

        if (source.Type != "filesystem" || source.Config == null)
            return "";

        if (!source.Config.TryGetValue(_platform, out var config))
            return "";

        var basePath = ResolveVariables(config.GetValueOrDefault("basePath", ""));
        var sourceSubdir = panel.SourceSubdir ?? "";
        // Example: basePath "D:\src", SourceSubdir "panels", FolderName "P1" give
        // "D:\src\panels\P1"; a null subdir drops out.
        return JoinPath(basePath, sourceSubdir, panel.FolderName);
    }

    private void AddResourcesCopyIfNeeded(
        PluginAppConfig app,
        PluginAppTarget target,
        List<CopyItem> items,
        List<PluginOperationResult> metadata)
    {
        var platConfig = GetPlatformConfig(app);
        // Resources folders are handled only on Windows and only when the app explicitly sets
        // HasResourcesFolder to true.
        if (platConfig?.HasResourcesFolder != true || _platform != "win")
            return;

        var resourcesPath = GetResourcesFolderPath(app, target.Version);
        // Unlike the plugin step, an unresolved resources source returns silently here, before
        // validation, adding neither an item nor metadata.
        var sourceName = app.Source ?? _pluginConfig.Config.DefaultSource;
        if (!_pluginConfig.Sources.TryGetValue(sourceName, out var source))
            return;
        if (source.Type != "filesystem" || source.Config == null)
            return;
        if (!source.Config.TryGetValue(_platform, out var config))
            return;

        var basePath = ResolveVariables(config.GetValueOrDefault("basePath", ""));
        var prefix = _pluginConfig.Config.PluginPrefix;
        var shortCode = app.ShortCode;
        var suffix = GetEffectiveSuffix(platConfig);
        var appDirName = $"{prefix}{shortCode}{target.Version}{suffix}";
        var resourcesSource = JoinPath(basePath, "plugins", $"({appDirName} Resources)");

        // Only the destination goes through the allowlist; the resources source is built from the
        // same basePath as the plugin source.
        if (!ValidatePath(resourcesPath, target, ResourcesItemType, metadata))
            return;

        if (string.IsNullOrWhiteSpace(resourcesSource))
        {
            metadata.Add(CreateErrorResult(target, ResourcesItemType, "SourceNotConfigured", $"Resources source path could not be resolved for app '{target.AppId}' v{target.Version}"));
            return;
        }

        items.Add(new CopyItem { Source = resourcesSource, Destination = resourcesPath, Overwrite = true });
        metadata.Add(CreateSuccessResult(target, ResourcesItemType, resourcesSource, resourcesPath));
    }

    private void AddResourcesDeleteIfNeeded(
        PluginAppConfig app,
        PluginAppTarget target,
        List<DeleteItem> items,
        List<PluginOperationResult> metadata)
    {
        var platConfig = GetPlatformConfig(app);
        if (platConfig?.HasResourcesFolder != true || _platform != "win")
            return;

        var resourcesPath = GetResourcesFolderPath(app, target.Version);

        if (!ValidatePath(resourcesPath, target, ResourcesItemType, metadata))
            return;

        items.Add(new DeleteItem { Path = resourcesPath, Recursive = true });
        metadata.Add(CreateDeleteSuccessResult(target, ResourcesItemType, resourcesPath));
    }

    private void AddPanelCopyItems(
        List<PluginAppTarget> apps,
        List<CopyItem> items,
        List<PluginOperationResult> metadata,
        ref bool requiresElevation)
    {
        // Each panel whose SupportedApps names any requested id (case-insensitive) is taken once,
        // even when several targets match it.
        var uniqueAppIds = apps.Select(a => a.AppId).Distinct(StringComparer.OrdinalIgnoreCase).ToHashSet(StringComparer.OrdinalIgnoreCase);
        var panelsForApps = _pluginConfig.Panels.Items
            .Where(p => p.SupportedApps.Any(sa => uniqueAppIds.Contains(sa)))
            .ToList();

        foreach (var panel in panelsForApps)
        {
            var destPath = GetPanelDestinationPath(panel);
            var sourcePath = GetPanelSourcePath(panel);
            // A panel has no app or version, so results carry the panel id and version 0.
            var panelTarget = new PluginAppTarget { AppId = panel.Id, Version = 0 };

            if (!ValidatePath(destPath, panelTarget, PanelItemType, metadata))
                continue;

            if (string.IsNullOrWhiteSpace(sourcePath))
            {
                metadata.Add(CreateErrorResult(panelTarget, PanelItemType, "SourceNotConfigured", $"Panel source path could not be resolved for panel '{panel.Id}'"));
                continue;
            }

            items.Add(new CopyItem { Source = sourcePath, Destination = destPath, Overwrite = true });
            metadata.Add(new PluginOperationResult
            {
                ItemType = PanelItemType,
                AppId = panel.Id,
                Version = 0,
                Success = true,
                Source = sourcePath,
                Destination = destPath
            });

            // Panels flag elevation for any destination outside the user's home, with no per-app
            // RequiresElevation gate.
            if (!IsUnderUserHome(destPath))
                requiresElevation = true;
        }
    }

    private void AddPanelDeleteItems(
        List<PluginAppTarget> apps,
        List<DeleteItem> items,
        List<PluginOperationResult> metadata,
        ref bool requiresElevation)
    {
        var uniqueAppIds = apps.Select(a => a.AppId).Distinct(StringComparer.OrdinalIgnoreCase).ToHashSet(StringComparer.OrdinalIgnoreCase);
        var panelsForApps = _pluginConfig.Panels.Items
            .Where(p => p.SupportedApps.Any(sa => uniqueAppIds.Contains(sa)))
            .ToList();

        foreach (var panel in panelsForApps)
        {
            var panelPath = GetPanelDestinationPath(panel);
            var panelTarget = new PluginAppTarget { AppId = panel.Id, Version = 0 };

            if (!ValidatePath(panelPath, panelTarget, PanelItemType, metadata))
                continue;

            items.Add(new DeleteItem { Path = panelPath, Recursive = true });
            metadata.Add(new PluginOperationResult
            {
                ItemType = PanelItemType,
                AppId = panel.Id,
                Version = 0,
                Success = true,
                Path = panelPath
            });

            if (!IsUnderUserHome(panelPath))
                requiresElevation = true;
        }
    }

    private bool ValidatePath(
        string path,
        PluginAppTarget target,
        string itemType,
        List<PluginOperationResult> metadata)
    {
        // The allowlist decision belongs entirely to the injected validator; a rejection is logged
        // and recorded as PathNotAllowed so the caller skips the item.
        if (_allowedPathsValidator.IsPathAllowed(path))
            return true;

        _logger.LogWarning("[PLUGIN-PATH] Path rejected by allowlist: {Path} for {AppId} v{Version}",
            path, target.AppId, target.Version);
        metadata.Add(CreateErrorResult(target, itemType, "PathNotAllowed", $"Path '{path}' is not under an allowed prefix"));
        return false;
    }

    private PluginPlatformAppConfig? GetPlatformConfig(PluginAppConfig app)
        => _platform == "mac" ? app.Mac : app.Win;

    private PluginPlatformDefaults? GetPlatformDefaults()
    {
        // A missing platform entry yields null, which callers turn into an empty subfolder or an
        // empty app path.
        _pluginConfig.Config.PlatformDefaults.TryGetValue(_platform, out var defaults);
        return defaults;
    }

    private string ResolveVariables(string template)
    {
        // Replacement is case-insensitive, so "{USERHOME}" also matches; unknown tokens are left
        // in place.
        return template
            .Replace("{userHome}", _userHome, StringComparison.OrdinalIgnoreCase)
            .Replace("{programFiles}", _programFiles, StringComparison.OrdinalIgnoreCase)
            .Replace("{appData}", _appData, StringComparison.OrdinalIgnoreCase);
    }

    private string JoinPath(params string[] segments)
    {
        // Empty or null segments are dropped, so JoinPath("C:\A", "", "f.plugin") gives
        // "C:\A\f.plugin" on Windows.
        var nonEmpty = segments.Where(s => !string.IsNullOrEmpty(s)).ToArray();
        return string.Join(_sep, nonEmpty);
    }

    private bool IsUnderUserHome(string path)
    {
        // Home comparison is case-insensitive on Windows and ordinal on mac; the helper normalizes
        // the path and returns false when the home folder is empty.
        var ignoreCase = _platform != "mac";
        return UserHomeElevationHelper.IsPathUnderUserHome(path, _userHome, ignoreCase);
    }

    /// <summary>
    /// Copy results record both Source and Destination.
    /// </summary>
    private static PluginOperationResult CreateSuccessResult(PluginAppTarget t, string type, string src, string dst)
        => new()
        {
            ItemType = type,
            AppId = t.AppId,
            Version = t.Version,
            Success = true,
            Source = src,
            Destination = dst
        };

    /// <summary>
    /// Delete results record the single Path instead of Source and Destination.
    /// </summary>
    private static PluginOperationResult CreateDeleteSuccessResult(PluginAppTarget t, string type, string path)
        => new()
        {
            ItemType = type,
            AppId = t.AppId,
            Version = t.Version,
            Success = true,
            Path = path
        };

    /// <summary>
    /// Failures carry Success false and an ErrorInfo code such as AppNotFound, SourceNotConfigured
    /// or PathNotAllowed.
    /// </summary>
    private static PluginOperationResult CreateErrorResult(PluginAppTarget t, string type, string code, string msg)
        => new()
        {
            ItemType = type,
            AppId = t.AppId,
            Version = t.Version,
            Success = false,
            Error = new ErrorInfo { Code = code, Message = msg }
        };
}
