using System.Collections.Generic;
using System.IO;
using ObleZo.UninstallerUI.Enums;
using Newtonsoft.Json;

namespace ObleZo.UninstallerUI.GARRALORUtilities.LocalizationHelper
{
    /// <summary>
    /// Holds the text table of the current locale, loaded from the embedded AppLocalization_{locale}.json.
    /// </summary>
    public static class Localization
    {
        public static SUPPORTED_LOCALE CurrentLocale { get; private set; } = SUPPORTED_LOCALE.EN;

        public static Dictionary<string, string> Resources { get; private set; } = new Dictionary<string, string>();

        static Localization()
        {
            // Loading English here means GetValueByKey has a table even if LoadResources is never
            // called.
            LoadResources(SUPPORTED_LOCALE.EN);
        }

        public static void LoadResources(SUPPORTED_LOCALE locale)
        {
            // The locale is set before loading, so a locale without an embedded file still becomes
            // current, with an empty table.
            CurrentLocale = locale;
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // SUPPORTED_LOCALE.EN gives "...AppLocalization_en.json"; resource names are
            // case-sensitive, so the embedded file name must be lower-case.
            var resourceName = $"ObleZo.UninstallerUI.Resources.Localization.AppLocalization_{locale.ToString().ToLowerInvariant()}.json";
            using var stream = assembly.GetManifestResourceStream(resourceName);
            if (stream == null)
            {
                Resources = new Dictionary<string, string>();
                return;
            }
            using var reader = new StreamReader(stream);
            Resources = JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd()) ?? new Dictionary<string, string>();
        }

        public static string GetValueByKey(string key)
        {
            Resources.TryGetValue(key, out string ret);
            // A missing key gives an empty string, not the key.
            return ret ?? string.Empty;
        }
    }
}
