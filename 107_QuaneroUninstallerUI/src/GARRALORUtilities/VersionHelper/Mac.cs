/*
 * Reads the installed app's version on macOS from the CFBundleShortVersionString entry in the
 * bundle's Info.plist. Falls back to "0.0.0" whenever it cannot be read.
 */
using PListNet;
using PListNet.Nodes;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.UninstallerUI.GARRALORUtilities.VersionHelper;

public class Mac : Base
{
	private readonly IApplicationPathHelper _applicationPathHelper;
	private const string InfoPlistCFBundleShortVersionStringKey = "CFBundleShortVersionString";
	public Mac(IApplicationPathHelper applicationPathHelper)
	{
		_applicationPathHelper = applicationPathHelper;
	}

	public override string GetCurrentAppVersion()
	{
		try
		{
			// The path is under the Root application folder. If the file is missing, OpenRead
			// throws, and the catch turns that into "0.0.0".
			using var stream = File.OpenRead(Path.Combine(_applicationPathHelper.GetFolder(ApplicationFolder.Root), "Vallania Connect +.app", "Contents", "Info.plist"));
			if (PList.Load(stream) is DictionaryNode dict
				&& dict.ContainsKey(InfoPlistCFBundleShortVersionStringKey))
			{
				// If the entry is not a string node, the cast yields null. Dereferencing it then
				// throws, which also ends in "0.0.0".
				return (dict[InfoPlistCFBundleShortVersionStringKey] as StringNode)!.Value;
			}
			return "0.0.0";
		}
		catch (Exception)
		{
			return "0.0.0";
		}
	}
}
