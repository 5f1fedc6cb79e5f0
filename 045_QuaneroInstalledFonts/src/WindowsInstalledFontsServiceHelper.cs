using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.Enums;
using Quanero.InstalledFonts.Contracts.Configuration;
using Quanero.InstalledFonts.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.InstalledFonts;

/// <summary>
/// Windows implementation of <see cref="IInstalledFontsServiceHelper"/>.
/// </summary>
[SupportedOSPlatform("Windows")]
public sealed partial class WindowsInstalledFontsServiceHelper(
    IRegistryService registryService,
    IWindowsNativeFileService sysFileProtectionService,
    IEnvironmentWrapper environmentWrapper,
    IFileSystemHelper fileSystemHelper,
    ILogger<WindowsInstalledFontsServiceHelper> logger,
    IOptions<InstalledFontsConfig> config) : IInstalledFontsServiceHelper
{
    /// <summary>
    /// This relative key is appended to both the HKCU and the HKLM roots returned by the registry
    /// service.
    /// </summary>
    private const string FontKeyPath = @"Software\Microsoft\Windows NT\CurrentVersion\Fonts";

    /// <summary>
    /// This is resolved once at construction. Relative registry values are combined with this
    /// folder.
    /// </summary>
    private readonly string _windowsFontsFolder = environmentWrapper.GetFolderPath(Environment.SpecialFolder.Fonts);

    private readonly InstalledFontsConfig _config = config.Value;

    /// <inheritdoc />
    public Dictionary<string, string> BuildRegistrationHandleLookup()
    {
        // Keys compare case-insensitively, so "C:\Windows\Fonts\arial.ttf" and
        // "c:\windows\fonts\ARIAL.TTF" share one entry.
        var lookup = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        // Scan HKCU (User fonts)
        var userFontsRegKeyPath = registryService.GetUserRegistryKey() + $@"\{FontKeyPath}";
        // HKCU is scanned before HKLM, and TryAdd keeps the first handle. A font registered in
        // both hives therefore keeps its HKCU handle and is not reported as AdminRequired.
        ScanRegistry(userFontsRegKeyPath, lookup);

        // Scan HKLM (System fonts)
        var systemFontsRegKeyPath = registryService.GetSystemRegistryKey() + $@"\{FontKeyPath}";
        ScanRegistry(systemFontsRegKeyPath, lookup);

        return lookup;
    }

    /// <inheritdoc />
    public FontActivationLockReason GetFontActivationLockReason(FontSource source, string fontPath, string? registrationHandle)
    {
        try
        {
            var provider = CalculateFontProvider(source, fontPath);

            // An Adobe font falls through to the default arm while locking is off and is judged by
            // its registration handle.
            return provider switch
            {
                FontProvider.Adobe when _config.TreatAdobeFontsAsLocked => FontActivationLockReason.AdobeFont,
                FontProvider.System => FontActivationLockReason.SystemFont,
                FontProvider.Cloud => FontActivationLockReason.None,
                _ => !string.IsNullOrEmpty(registrationHandle) ? GetInstalledFontLockReason() : FontActivationLockReason.UnregisteredFont
            };

            FontActivationLockReason GetInstalledFontLockReason()
            {
                var systemRegistryKey = registryService.GetSystemRegistryKey();
                // Handles are built as "{root}\{FontKeyPath}\{name}", so only handles that came
                // from the HKLM scan carry the system root prefix.
                if (registrationHandle?.StartsWith(systemRegistryKey, StringComparison.OrdinalIgnoreCase) == true)
                    return FontActivationLockReason.AdminRequired;

                return FontActivationLockReason.None;
            }
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error determining if font is locked: {FontPath}", fontPath);
            // Any failure, including a registry or file-protection lookup, reports Other instead
            // of propagating.
            return FontActivationLockReason.Other;
        }
    }

    /// <inheritdoc />
    public FontRegistrationMethod GetRegistrationMethod(string fontPath, string? registrationHandle)
    {
        // On Windows the registration method is known only from a registry handle. Folder
        // placement alone gives Unknown.
        if (!string.IsNullOrEmpty(registrationHandle))
            return FontRegistrationMethod.Registry;

        return FontRegistrationMethod.Unknown;
    }

    /// <summary>
    /// Scans a registry key for font paths.
    /// </summary>
    /// <param name="registryKeyPath">The registry key path to scan.</param>
    /// <param name="lookup">Dictionary to populate with resolved paths mapped to registry paths.</param>
    /// <remarks>
    /// <para>Registry handles are full paths: {HKEY_PATH}\{FontValueName}</para>
    /// <para>For example: "HKEY_CURRENT_USER\Software\Microsoft\Windows NT\CurrentVersion\Fonts\Arial (TrueType)"</para>
    /// <para>REG_SZ values are resolved: relative paths are combined with Fonts folder, absolute paths are used as-is.</para>
    /// <para>This prevents duplicate paths if the same font is registered in both HKLM and HKCU.</para>
    /// </remarks>
    private void ScanRegistry(string registryKeyPath, Dictionary<string, string> lookup)
    {
        try
        {
            foreach (var kvp in registryService.GetAllKeyValuePairs(registryKeyPath))
            {
                var valueName = kvp.Key;
                // Values are trimmed before resolving, so padded entries still resolve and
                // whitespace-only entries are dropped.
                var currentRegPath = kvp.Value.Trim();

                var resolvedPath = ResolveFontPath(currentRegPath);

                if (!string.IsNullOrEmpty(resolvedPath))
                {
                    // An example handle is "HKEY_CURRENT_USER\Software\Microsoft\Windows
                    // NT\CurrentVersion\Fonts\Arial (TrueType)".
                    var registryHandle = $@"{registryKeyPath}\{valueName}";
                    
                    // First one wins, so the key scanned first takes precedence
                    lookup.TryAdd(resolvedPath, registryHandle);
                }
            }
        }
        catch (Exception ex)
        {
            // A failure partway through keeps the entries already added, and the other hive is
            // still scanned.
            logger.LogError(ex, "Error scanning registry: {RegistryKeyPath}", registryKeyPath);
        }
    }

    /// <summary>
    /// Resolves a registry value to an absolute file path.
    /// </summary>
    /// <param name="registryValue">The raw registry value which may be relative or absolute.</param>
    /// <returns>The resolved absolute path, or empty string if input is null/empty.</returns>
    /// <remarks>
    /// Relative paths are combined with the Windows Fonts folder.
    /// Absolute paths are returned as-is.
    /// </remarks>
    private string ResolveFontPath(string registryValue)
    {
        if (string.IsNullOrWhiteSpace(registryValue))
            return string.Empty;

        if (fileSystemHelper.IsPathRooted(registryValue))
            return registryValue;

        // An example is "arial.ttf", which becomes "<Fonts folder>\arial.ttf".
        return fileSystemHelper.FileSystem.Path.Combine(_windowsFontsFolder, registryValue);
    }

    /// <inheritdoc />
    public FontActivationScope GetActivationScope(int scope, string? registrationHandle)
    {
        // The scope argument is ignored on Windows. A registry-registered font is Persistent, and
        // any other font is Session.
        if (!string.IsNullOrEmpty(registrationHandle))
            return FontActivationScope.Persistent;

        return FontActivationScope.Session;
    }

    /// <inheritdoc />
    public FontProvider GetFontProvider(FontSource source, string fontPath)
    {
        try
        {
            return CalculateFontProvider(source, fontPath);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error determining font provider for: {FontPath}", fontPath);
            // Errors default to Local, so the scan still gets a provider for every font.
            return FontProvider.Local;
        }
    }

    private FontProvider CalculateFontProvider(FontSource source, string fontPath)
    {
        if (source == FontSource.Remote)
            return FontProvider.Cloud;

        // The regex runs first, so the native file-protection check is made only for paths outside
        // the Windows Fonts and WindowsApps folders.
        if (WindowsFontsPathPattern().IsMatch(fontPath) || sysFileProtectionService.IsFileProtected(fontPath))
            return FontProvider.System;

        if (InstalledFontPathMetadata.IsAdobeFontPath(fontPath))
            return FontProvider.Adobe;

        return FontProvider.Local;
    }

    /// <summary>
    /// Compiled regex that matches Windows-protected font paths:
    /// <list type="bullet">
    ///   <item><description><c>X:\Windows\Fonts\...</c> (any drive letter)</description></item>
    ///   <item><description><c>X:\Program Files\WindowsApps\...</c> (any drive letter, Windows Store apps)</description></item>
    /// </list>
    /// A trailing path separator or end-of-string is required to avoid false positives
    /// such as <c>WindowsFontsExtra</c> or <c>ProgramFiles\WindowsApps_foo</c>.
    /// </summary>
    [GeneratedRegex(@"^[a-zA-Z]:\\(?:windows\\fonts|program files\\windowsapps)(?:\\|$)", RegexOptions.IgnoreCase)]
    private static partial Regex WindowsFontsPathPattern();
}
