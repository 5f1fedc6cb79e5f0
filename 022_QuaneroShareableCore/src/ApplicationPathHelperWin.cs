using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core;

/// <summary>
/// Windows locations of the application's folders: user data under the local application data
/// folder, shared data under ProgramData, and the install folder under Program Files.
/// </summary>
public class ApplicationPathHelperWin : IApplicationPathHelper
{
    private const string InstallFolderName = "Vallania Connect +";
    private const string ConnectManagerExeName = "Vallania Connect + Manager.exe";

    private readonly IPathHelper _pathHelper;
    private readonly string _appName;

    public ApplicationPathHelperWin(IPathHelper pathHelper, IBuildInfo buildInfo)
    {
        _pathHelper = pathHelper;
        _appName = buildInfo.AppName;
    }

    public string GetFolder(ApplicationFolder applicationFolder)
    {
        return applicationFolder switch
        {
            ApplicationFolder.ApplicationData => Path.Combine(_pathHelper.GetFolderPath(WinFolder.LocalApplicationData), _appName),
            ApplicationFolder.Database => Path.Combine(GetFolder(ApplicationFolder.ApplicationData), "Database"),
            ApplicationFolder.Fonts => Path.Combine(GetFolder(ApplicationFolder.ApplicationData), "Fonts"),
            ApplicationFolder.Config => Path.Combine(GetFolder(ApplicationFolder.ApplicationData), ".config"),
            ApplicationFolder.UserWorkspace => Path.Combine(GetFolder(ApplicationFolder.ApplicationData), "Workspace"),
            ApplicationFolder.Logs => Path.Combine(GetFolder(ApplicationFolder.ApplicationData), "Logs"),
            ApplicationFolder.Cache => Path.Combine(GetFolder(ApplicationFolder.ApplicationData), "Cache"),
            ApplicationFolder.SystemApplicationData => Path.Combine(_pathHelper.GetFolderPath(WinFolder.ProgramData), _appName),
            ApplicationFolder.AdminConfig => Path.Combine(GetFolder(ApplicationFolder.SystemApplicationData), ".config"),
            ApplicationFolder.SystemLogs => Path.Combine(GetFolder(ApplicationFolder.SystemApplicationData), "Logs"),
            ApplicationFolder.Temp => Path.Combine(_pathHelper.GetFolderPath(WinFolder.Temp), _appName),
            ApplicationFolder.ApplicationInstall => Path.Combine(_pathHelper.GetFolderPath(WinFolder.ProgramFiles), InstallFolderName),
            // The manager is looked up as its executable, not its folder.
            ApplicationFolder.ConnectManager => Path.Combine(GetFolder(ApplicationFolder.ApplicationInstall), ConnectManagerExeName),
            _ => throw new NotImplementedException($"Application folder {applicationFolder} not implemented"),
        };
    }

    /// <summary>
    /// The folder relative to the current user's profile, so it can be joined with another user's
    /// profile.
    /// </summary>
    public string GetRelativePath(ApplicationFolder applicationFolder)
    {
        return Path.GetRelativePath(_pathHelper.GetFolderPath(WinFolder.UserProfile), GetFolder(applicationFolder));
    }
}
