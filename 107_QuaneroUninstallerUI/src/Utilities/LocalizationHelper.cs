using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;

namespace Quanero.UninstallerUI.Utilities;

/// <summary>
/// Provides localized strings loaded from embedded JSON resource files.
/// </summary>
/// <remarks>The current system culture selects the resource; English is used when no resource exists for it.
/// Lookups return the value for the specified key, or the key itself if it is not available.</remarks>
/// <example>
/// <code>
/// string localizedText = LocalizationHelper.GetLocalizedString("WelcomeMessage");
/// </code>
/// </example>
public class LocalizationHelper
{
    private static Dictionary<string, string>? _localizationDictionary;
    private static readonly Lock _lockObject = new();

    /// <summary>
    /// The first call loads the table. A missing key returns the key unchanged.
    /// </summary>
    public static string GetLocalizedString(string key)
    {
        // Ensure localization is loaded
        if (_localizationDictionary == null)
        {
            LoadLocalization();
        }

        // Return the translated string or the key if not found
        return _localizationDictionary?.TryGetValue(key, out var value) == true ? value : key;
    }
    private static void LoadLocalization()
    {
        using (_ = _lockObject.EnterScope())
        {
            // Checked again under the lock so that only the first of several racing callers loads
            // the table.
            if (_localizationDictionary != null)
            {
                return;
            }

            try
            {
                // Use system culture for localization
                var culture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                // For a German system culture this is AppLocalization_de.json, looked up under
                // Quanero.UninstallerUI.Resources.Localization.
                var resourceKey = $"AppLocalization_{culture}.json";

                var assembly = typeof(LocalizationHelper).Assembly;
                var resourceStream = assembly.GetManifestResourceStream($"Quanero.UninstallerUI.Resources.Localization.{resourceKey}");
                if (resourceStream == null)
                {
                    resourceKey = "AppLocalization_en.json";
                    resourceStream = assembly.GetManifestResourceStream($"Quanero.UninstallerUI.Resources.Localization.{resourceKey}");
                }

                if (resourceStream != null)
                {
                    using var reader = new StreamReader(resourceStream);
                    _localizationDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd())
                                              ?? new Dictionary<string, string>();
                }
                else
                {
                    _localizationDictionary = new Dictionary<string, string>();
                }
            }
            catch (Exception)
            {
                // Like a missing resource or a null JSON result, any error leaves an empty
                // non-null table. Loading is then never retried and each lookup returns its key.
                _localizationDictionary = new Dictionary<string, string>();
            }
        }
    }
}
