/*
 * Avalonia binding converter that always yields the font family for the current locale, whatever
 * value is bound; converting back is not supported.
 */
using Avalonia.Data.Converters;
using System;
using System.Globalization;

namespace Quanero.UninstallerUI.GARRALORUtilities.LocalizationHelper;

public class FontFamilyConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return FontFamilyHelper.GetCurrentFontFamily();
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
