/*
 * Maps a locale to a font family name. Japanese gets its own family, and every other locale shares
 * a single default.
 */
using Quanero.UninstallerUI.Enums;

namespace Quanero.UninstallerUI.GARRALORUtilities.LocalizationHelper;

public static class FontFamilyHelper
{
	private const string TAZUGANE_FONT_FAMILY = "TazuganeMT";
	private const string HELVETICA_FONT_FAMILY = "HelveticaNowMT";
	/// <summary>
	/// Recomputed on each read, so it follows the latest locale loaded into Localization.
	/// </summary>
	public static string CurrentFontFamily => GetCurrentFontFamily();

	public static string GetFontFamily(SupportedLocale locale)
	{
		// For example, SupportedLocale.Ja gives "TazuganeMT", while En or any other value gives
		// "HelveticaNowMT".
		return locale switch
		{
			SupportedLocale.Ja => TAZUGANE_FONT_FAMILY,
			_ => HELVETICA_FONT_FAMILY,
		};
	}

	public static string GetCurrentFontFamily()
	{
		return GetFontFamily(Localization.CurrentLocale);
	}
}
