/*
 * Reads the desktop app's locale on Windows from a value under the current user's registry hive.
 * Returns null when the key or value is missing or reading fails.
 */
using Microsoft.Win32;
using System.Runtime.Versioning;

namespace Quanero.UninstallerUI.GARRALORUtilities.LocaleReader;

[SupportedOSPlatform("Windows")]

public class WinDesktopLocaleReader : IDesktopLocaleReader
{
	public string? ReadDesktopAppLocale()
	{
		try
		{
			using var key = Registry.CurrentUser.OpenSubKey(@"Software\Vallania Connect Plus");
			if (key == null)
			{
				return null;
			}

			var value = key.GetValue("DesktopAppLocale") as string;
			// A non-string value becomes null through the "as" cast, and an empty string is also
			// turned into null.
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}

			return value;
		}
		catch (Exception ex)
		{
			Serilog.Log.Warning(ex, "WinDesktopLocaleReader: Failed to read locale from registry");
			return null;
		}
	}
}
