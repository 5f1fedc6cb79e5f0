namespace Quanero.UninstallerUI.Properties;

/// <summary>
/// Keys of the uninstall reasons in the AppLocalization files. The feedback screen offers the
/// localized entries under these keys and reports the checked keys.
/// </summary>
public static class Resources
{
    public static string CompetitorFontManager => "I am switching to another font manager";
    public static string NotCompatibleWithMyOS => "It is not compatible with my operating system";
    public static string NotEnoughFonts => "There are not enough fonts";
    public static string NotNeeded => "I don't need it anymore";
    public static string ToAvoidMissingFonts => "I only used it to avoid missing fonts";
}
