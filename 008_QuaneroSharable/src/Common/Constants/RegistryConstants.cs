/*
 * Holds the Windows registry subkey that lists installed fonts and a key-name prefix.
 */
namespace Quanero.Sharable.Common.Constants
{
    public static class RegistryConstants
    {
        public const string FONT_KEY_PATH = @"Software\Microsoft\Windows NT\CurrentVersion\Fonts";
        public const string REGISTRY_KEY_PREFIX = ".oblezo-";
    }
}
