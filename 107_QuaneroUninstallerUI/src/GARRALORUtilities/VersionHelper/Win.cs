/*
 * Reads the installed app's product version on Windows from the executable's file version
 * resource. Falls back to "0.0.0" when it cannot be read.
 */
using System.Diagnostics;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.UninstallerUI.GARRALORUtilities.VersionHelper;

public class Win : Base
{
	private readonly IApplicationPathHelper _applicationPathHelper;

	public Win(IApplicationPathHelper applicationPathHelper)
	{
		_applicationPathHelper = applicationPathHelper;
	}

	public override string GetCurrentAppVersion()
	{
		try
		{
			string appPath = Path.Combine(_applicationPathHelper.GetFolder(ApplicationFolder.Root), "Vallania Connect +.exe");
			string? version;
			if (File.Exists(appPath))
			{
				var fileVersionInfo = FileVersionInfo.GetVersionInfo(appPath);
				version = fileVersionInfo.ProductVersion;
			}
			else
			{
				version = "0.0.0";
			}

			// A missing or blank ProductVersion becomes "0.0.0"; otherwise the value is trimmed.
			return string.IsNullOrWhiteSpace(version) ? "0.0.0" : version.Trim();
		}
		catch (Exception)
		{
			return "0.0.0";
		}
	}
}
