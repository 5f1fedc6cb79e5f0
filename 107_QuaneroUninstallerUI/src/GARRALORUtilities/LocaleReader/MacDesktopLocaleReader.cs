/*
 * Reads the desktop app's locale on macOS from a per-user preferences plist. Returns null when the
 * file, the key or a string value is missing, or when reading fails.
 */
using PListNet;
using PListNet.Nodes;

namespace Quanero.UninstallerUI.GARRALORUtilities.LocaleReader;

public class MacDesktopLocaleReader : IDesktopLocaleReader
{
	public string? ReadDesktopAppLocale()
	{
		try
		{
			var plistPath = GetPlistPath();
			if (!File.Exists(plistPath))
			{
				return null;
			}

			using var stream = File.OpenRead(plistPath);
			// Each check falls through to null: a root that is not a dictionary, a missing
			// DesktopAppLocale entry, or an entry that is not a string node.
			if (PList.Load(stream) is DictionaryNode dict)
			{
				if (dict.TryGetValue("DesktopAppLocale", out var node))
				{
					if (node is StringNode stringNode)
					{
						return stringNode.Value;
					}
				}
			}

			return null;
		}
		catch (Exception ex)
		{
			// A file that cannot be read or parsed is logged as a warning and treated as having no
			// locale.
			Serilog.Log.Warning(ex, "MacDesktopLocaleReader: Failed to read locale from plist");
			return null;
		}
	}

	private static string GetPlistPath()
	{
		var homeDir = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
		return Path.Combine(homeDir, "Library", "Preferences", "com.vallania.connectplus.plist");
	}
}
