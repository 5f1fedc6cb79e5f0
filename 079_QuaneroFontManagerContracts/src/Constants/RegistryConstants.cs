/*
 * Holds the registry key path where fonts are listed and a fixed key prefix string, both
 * compile-time constants.
 */
namespace Quanero.FontManager.Contracts.Constants;

public static class RegistryConstants
{
    /// <summary>
    /// Font registration path. https://learn.microsoft.com/en-us/windows/win32/fonts/font-storage
    /// </summary>
    public const string FontKeyPath = "Software\\Microsoft\\Windows NT\\CurrentVersion\\Fonts";

    public const string RegistryKeyPrefix = ".mt";
}
