/*
 * Works out how the process was started from its command-line arguments. The arguments are parsed
 * once, in the constructor, into a run mode and a desktop-caller flag, and both are exposed as
 * read-only properties.
 */
using System.Globalization;
using Quanero.UninstallerUI.Enums;

namespace Quanero.UninstallerUI.GARRALORUtilities.GARRALORContextProvider;

public class GARRALORContextProvider : IMFMContextProvider
{
	private const string SwitchUpdater = "--updater";
	private const string SwitchUninstaller = "--uninstaller";
	private const string SwitchLaunch = "--launch";
	private const string FlagCaller = "--caller";
	private const string CallerDesktop = "desktop";
	private const ApplicationMode DefaultMode = ApplicationMode.UNINSTALLER;
	private readonly IList<string> _args;

	public ApplicationMode Mode { get; }
	public bool LaunchedFromDesktop { get; }

	public GARRALORContextProvider(IList<string> commandLineArgs)
	{
		_args = commandLineArgs;
		// Both calls read _args, so it must be assigned before them.
		Mode = GetApplicationMode();
		LaunchedFromDesktop = CheckLaunchedFromDesktop();
	}

	/// <summary>
	/// The first recognised switch wins, compared case-insensitively. For example, ["--launch",
	/// "--updater"] gives LAUNCH. With no recognised switch, or no arguments, the mode is
	/// UNINSTALLER.
	/// </summary>
	private ApplicationMode GetApplicationMode()
	{
		foreach (string arg in _args)
		{
			switch (arg.ToLower(CultureInfo.InvariantCulture))
			{
				case SwitchUpdater:
					return ApplicationMode.UPDATER;
				case SwitchLaunch:
					return ApplicationMode.LAUNCH;
				case SwitchUninstaller:
					return ApplicationMode.UNINSTALLER;
			}
		}
		return ApplicationMode.UNINSTALLER;
	}

	private bool CheckLaunchedFromDesktop()
	{
		// Only arguments of the form --caller=value count; a bare --caller is ignored. For
		// example, "--CALLER=Desktop" strips 9 characters, leaving "Desktop", which matches and
		// gives true.
		return _args
			.Where(arg => arg.StartsWith($"{FlagCaller}=", StringComparison.OrdinalIgnoreCase))
			.Select(arg => arg.Substring(FlagCaller.Length + 1))
			.Any(value => value.Equals(CallerDesktop, StringComparison.OrdinalIgnoreCase));
	}
}
