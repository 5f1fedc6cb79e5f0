/*
 * Holds fixed names for finding the stored desktop locale: a plist file name, a registry subkey
 * path and the value name.
 */
namespace Quanero.UninstallerUI.GARRALORUtilities.LocaleReader
{
    public static class LocaleConstants
    {
        public const string PlistFileName = "com.vallania.connectplus.plist";
        public const string RegistrySubKey = @"Software\Vallania Connect Plus";
        public const string ValueName = "DesktopAppLocale";
    }
}
