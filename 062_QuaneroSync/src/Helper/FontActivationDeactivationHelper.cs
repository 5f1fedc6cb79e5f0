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
    /// <summary>
    /// Only Windows and macOS are handled; any other platform throws NotSupportedException instead
    /// of falling back.
    /// </summary>
    public FontRegistrationMethod GetFontRegistrationMethodToUse()
    {
        return systemInfo.Platform switch
        {
            PLATFORM.WINDOWS => GetMethodForWindows(),
            PLATFORM.MACOS => FontRegistrationMethod.FontIo,
            _ => throw new NotSupportedException("The current operating system is not supported.")
        };
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private FontRegistrationMethod GetMethodForWindows()
    {
        const string fontRegistryKeyPath = @"Software\Microsoft\Windows NT\CurrentVersion\Fonts";
        
        // Only the current user's Fonts key is checked, so a machine-wide key alone does not
        // select Registry.
        if (registryService.RegistryKeyExists(
                RegistryHive.CurrentUser,
                fontRegistryKeyPath))
        {
            return FontRegistrationMethod.Registry;
        }

        // A missing key is not an error: Windows then falls back to FontIo, the same method macOS
        // uses.
        logger.LogWarning("Font registry key not found. Using FontIO for font registration.");
        return FontRegistrationMethod.FontIo;
    }
}
