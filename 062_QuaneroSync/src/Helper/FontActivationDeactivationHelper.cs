/*
 * Chooses how fonts are registered with the operating system and where the folder-based route
 * stores them. On Windows the method depends on whether the current user's font registry key
 * exists, falling back to FontIo when it does not. On macOS FontIo is always used, and other
 * platforms throw.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sync.Helper;

public class FontActivationDeactivationHelper(
    ISystemInfo systemInfo,
    IRegistryService registryService,
    ILogger<FontActivationDeactivationHelper> logger)
    : IFontActivationDeactivationHelper
{
    public FontRegistrationMethod GetFontRegistrationMethodToUse()
    {
        // Any platform other than WIN or MAC raises NotSupportedException instead of getting a
        // default, so callers must be ready for that exception.
        return systemInfo.Platform switch
        {
            PLATFORM.WIN => GetMethodForWindows(),
            PLATFORM.MAC => FontRegistrationMethod.FontIo,
            _ => throw new NotSupportedException("The current operating system is not supported.")
        };
    }

    /// <summary>
    /// The folder the font-folder registration copies fonts into: a folder of the product's own
    /// inside the user's font folder, so deactivating all removes only the product's fonts.
    /// </summary>
    public string GetFontActivationDeactivationPath()
    {
        // Every non-Windows platform, macOS included, resolves to Library/Fonts under the user
        // profile.
        var userFontFolder = systemInfo.Platform == PLATFORM.WIN
            ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Windows", "Fonts")
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Library", "Fonts");
        return Path.Combine(userFontFolder, "ObleZo");
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private FontRegistrationMethod GetMethodForWindows()
    {
        const string fontRegistryKeyPath = @"Software\Microsoft\Windows NT\CurrentVersion\Fonts";
        
        // Only the per-user hive is checked, so a key present only under LocalMachine still leads
        // to FontIo.
        if (registryService.RegistryKeyExists(
                RegistryHive.CurrentUser,
                fontRegistryKeyPath))
        {
            return FontRegistrationMethod.Registry;
        }

        logger.LogWarning("Font registry key not found. Using FontIO for font registration.");
        return FontRegistrationMethod.FontIo;
    }
}
