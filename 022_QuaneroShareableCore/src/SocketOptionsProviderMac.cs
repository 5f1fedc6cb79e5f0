/*
 * Computes, once at construction, the Mac per-user and system socket directories, both ending in
 * ".Sockets". The user directory sits under Library/Preferences inside a hidden folder named from
 * the current user id. The system directory sits under the application's AppData folder.
 */
using System.IO;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core;

public class SocketOptionsProviderMac : ISocketOptionsProvider
{
    public SocketOptionsProviderMac(IPathHelper pathHelper, IApplicationPathHelper applicationPathHelper, ISysUserInfo sysUserInfo)
    {
        UserSocketsDir = GetUserSocketsDir(pathHelper, sysUserInfo);
        SystemSocketsDir = GetSystemSocketsDir(applicationPathHelper);
    }

    public string UserSocketsDir { get; }
    public string SystemSocketsDir { get; }

    private const string SocketsDirName = ".Sockets";
    private const string ConnectDir = "Connect";

    private static string GetUserSocketsDir(IPathHelper pathHelper, ISysUserInfo sysUserInfo)
    {
        // The cast requires the injected ISysUserInfo to also implement ICurrentUserInfoProvider;
        // otherwise construction throws InvalidCastException.
        var userId = ((ICurrentUserInfoProvider)sysUserInfo).CurrentUserId;
        // Example: user id "501" gives "<LibraryPreferences>/.501-mt/Connect/.Sockets".
        return Path.Combine(pathHelper.GetFolderPath(MacFolder.LibraryPreferences), "." + userId + "-mt", ConnectDir, SocketsDirName);
    }

    private static string GetSystemSocketsDir(IApplicationPathHelper applicationPathHelper)
    {
        return Path.Combine(applicationPathHelper.GetFolder(ApplicationFolder.AppData), SocketsDirName);
    }
}
