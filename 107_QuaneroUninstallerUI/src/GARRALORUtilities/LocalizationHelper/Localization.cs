/*
 * Holds the process-wide current locale and its string table, loaded from an embedded JSON
 * resource. The table starts out as English and is swapped whole each time LoadResources is
 * called.
 */
using Quanero.UninstallerUI.Enums;
using Newtonsoft.Json;

namespace Quanero.UninstallerUI.GARRALORUtilities.LocalizationHelper;

public static class Localization
{
	public static SupportedLocale CurrentLocale { get; private set; } = SupportedLocale.En;

	public static Dictionary<string, string> Resources { get; private set; } = new Dictionary<string, string>();

	static Localization()
	{
		// Runs before any member is first used, so Resources already holds the English table.
		LoadResources(SupportedLocale.En);
	}

	public static void LoadResources(SupportedLocale locale)
	{
		// The locale is set before the resource is looked up. If the resource is missing,
		// CurrentLocale still changes but Resources becomes empty.
		CurrentLocale = locale;
		var assembly = System.Reflection.Assembly.GetExecutingAssembly();
		var localeString = locale.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture);
		// For example, SupportedLocale.Ja resolves to "...AppLocalization_ja.json".
		var resourceName = $"Quanero.UninstallerUI.Resources.Localization.AppLocalization_{localeString}.json";
		using var stream = assembly.GetManifestResourceStream(resourceName);
		if (stream == null)
		{
			Resources = new Dictionary<string, string>();
			return;
		}
		using var reader = new StreamReader(stream);
		var json = reader.ReadToEnd();
		Resources = JsonConvert.DeserializeObject<Dictionary<string, string>>(json) ?? new Dictionary<string, string>();
	}

	public static string GetValueByKey(string key)
	{
		// An unknown key gives an empty string.
		Resources.TryGetValue(key, out string? ret);
		return ret ?? string.Empty;
	}
}
