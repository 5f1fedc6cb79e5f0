/*
 * Avalonia binding converter that looks up the binding parameter as a key in the current
 * Localization table; the bound value itself is ignored.
 */
using Avalonia.Data.Converters;
using System;
using System.Globalization;

namespace Quanero.UninstallerUI.GARRALORUtilities.LocalizationHelper;

public class LocalizationConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (parameter == null)
		{
			return string.Empty;
		}

		Localization.Resources.TryGetValue(parameter.ToString() ?? string.Empty, out var localizedValue);
		// A key with no translation falls back to the key text itself. By contrast,
		// Localization.GetValueByKey returns an empty string for the same case.
		return localizedValue ?? parameter.ToString();
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
