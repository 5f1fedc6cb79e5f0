/*
 * Maps platform-neutral folder enums to concrete paths. Windows folders come from the environment
 * wrapper's special-folder lookup, except Temp, which uses Path.GetTempPath. Mac user folders are
 * built under the UserProfile home directory, while Mac system folders are fixed absolute paths.
 * Enum values without a mapping throw NotImplementedException, which PlaceholderResolver's
 * GetFolderSafe turns into a null value.
 */
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core;

public class PathHelper : IPathHelper
{
    public PathHelper(IEnvironmentWrapper environmentWrapper)
    {
        _environmentWrapper = environmentWrapper;
    }

    /// <summary>
    /// RoamingApplicationData maps to SpecialFolder.ApplicationData and ProgramData to
    /// CommonApplicationData; the other names match directly.
    /// </summary>
    public string GetFolderPath(WinFolder winFolder)
    {
        string result = winFolder switch
        {
            WinFolder.LocalApplicationData => _environmentWrapper.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            WinFolder.RoamingApplicationData => _environmentWrapper.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            WinFolder.ProgramData => _environmentWrapper.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            WinFolder.Temp => Path.GetTempPath(),
            WinFolder.ProgramFiles => _environmentWrapper.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
            WinFolder.UserProfile => _environmentWrapper.GetFolderPath(Environment.SpecialFolder.UserProfile),
            _ => throw new NotImplementedException($"Win folder {winFolder} not implemented"),
        };

        return result;
    }

    /// <summary>
    /// The home directory is fetched before the switch even for entries that ignore it; for home
    /// "/Users/me", UserPreferences resolves to "/Users/me/Library/Preferences".
    /// </summary>
    public string GetFolderPath(MacFolder macFolder)
    {
        const string MacLibrary = "Library";
        string home = _environmentWrapper.GetFolderPath(Environment.SpecialFolder.UserProfile);

        string result = macFolder switch
        {
            MacFolder.UserHome => home,
            MacFolder.UserLibrary => Path.Combine(home, MacLibrary),
            MacFolder.UserPreferences => Path.Combine(home, MacLibrary, "Preferences"),
            MacFolder.SystemPreferences => "/Library/Preferences",
            MacFolder.UserApplicationSupport => Path.Combine(home, MacLibrary, "Application Support"),
            MacFolder.SystemApplicationSupport => "/Library/Application Support",
            MacFolder.SystemLibrary => "/Library",
            MacFolder.SharedForAllUsers => "/Users/Shared",
            MacFolder.Temp => Path.GetTempPath(),
            MacFolder.UserHomeFonts => Path.Combine(home, MacLibrary, "Fonts"),
            MacFolder.SystemFonts => "/Library/Fonts",
            MacFolder.SystemApplications => "/Applications",
            MacFolder.SystemAgents => "/Library/LaunchAgents",
            MacFolder.SystemDaemons => "/Library/LaunchDaemons",
            _ => throw new NotImplementedException($"Mac folder {macFolder} not implemented"),
        };

        return result;
    }

    private IEnvironmentWrapper _environmentWrapper;
}
