using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core;

/// <summary>
/// macOS locations of the application's folders: user data under ~/Library, shared data under
/// /Library, and the install folder under /Applications.
/// </summary>
public class ApplicationPathHelperMac : IApplicationPathHelper
{
    /// <summary>
    /// Fixed rather than taken from the build's app name, so every build installs to the same
    /// folder.
    /// </summary>
    private const string InstallFolderName = "Vallania Connect +";
    private const string ConnectManagerAppName = "Vallania Connect + Manager.app";

    private readonly IPathHelper _pathHelper;
    private readonly string _appName;

    public ApplicationPathHelperMac(IPathHelper pathHelper, IBuildInfo buildInfo)
    {
        _pathHelper = pathHelper;
        _appName = buildInfo.AppName;
    }

    public string GetFolder(ApplicationFolder applicationFolder)
    {
        // Several cases call GetFolder again. Each chain ends at a platform folder, so none loops.
        // Database, for example, becomes <UserApplicationSupport>/<AppName>/Database. Logs and
        // Cache sit under ~/Library, outside ApplicationData. ConnectManager is the .app bundle
        // inside the install folder.
        return applicationFolder switch
        {
            ApplicationFolder.ApplicationData => Path.Combine(_pathHelper.GetFolderPath(MacFolder.UserApplicationSupport), _appName),
            ApplicationFolder.Database => Path.Combine(GetFolder(ApplicationFolder.ApplicationData), "Database"),
            ApplicationFolder.Fonts => Path.Combine(GetFolder(ApplicationFolder.ApplicationData), "Fonts"),
            ApplicationFolder.Config => Path.Combine(GetFolder(ApplicationFolder.ApplicationData), ".config"),
            ApplicationFolder.UserWorkspace => Path.Combine(GetFolder(ApplicationFolder.ApplicationData), "Workspace"),
            ApplicationFolder.Logs => Path.Combine(_pathHelper.GetFolderPath(MacFolder.UserLibrary), "Logs", _appName),
            ApplicationFolder.Cache => Path.Combine(_pathHelper.GetFolderPath(MacFolder.UserLibrary), "Caches", _appName),
            ApplicationFolder.SystemApplicationData => Path.Combine(_pathHelper.GetFolderPath(MacFolder.SystemApplicationSupport), _appName),
            ApplicationFolder.AdminConfig => Path.Combine(GetFolder(ApplicationFolder.SystemApplicationData), ".config"),
            ApplicationFolder.SystemLogs => Path.Combine(_pathHelper.GetFolderPath(MacFolder.SystemLibrary), "Logs", _appName),
            ApplicationFolder.Temp => Path.Combine(_pathHelper.GetFolderPath(MacFolder.Temp), _appName),
            ApplicationFolder.ApplicationInstall => Path.Combine(_pathHelper.GetFolderPath(MacFolder.SystemApplications), InstallFolderName),
            ApplicationFolder.ConnectManager => Path.Combine(GetFolder(ApplicationFolder.ApplicationInstall), ConnectManagerAppName),
            _ => throw new NotImplementedException($"Application folder {applicationFolder} not implemented"),
        };
    }

    /// <summary>
    /// The folder relative to the current user's home, e.g. "Library/Application Support/&lt;App&gt;/Workspace",
    /// so it can be joined with another user's home.
    /// </summary>
    public string GetRelativePath(ApplicationFolder applicationFolder)
    {
        // Folders outside the home climb out with ".." segments. With home /Users/a, the
        // SystemApplicationData folder "/Library/Application Support/<App>" becomes
        // "../../Library/Application Support/<App>". Only the user-rooted folders give a path that
        // can be joined with another home.
        return Path.GetRelativePath(_pathHelper.GetFolderPath(MacFolder.UserHome), GetFolder(applicationFolder));
    }
}
