/*
 * Computes, once at construction, the Windows per-user and system socket directories, each a
 * ".Sockets" folder. The user directory sits under the application's Temp folder and the system
 * directory under its AppData folder.
 */
using System.IO;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core;

public class SocketOptionsProviderWin : ISocketOptionsProvider
{
    public SocketOptionsProviderWin(IApplicationPathHelper applicationPathHelper)
    {
        UserSocketsDir = GetUserSocketsDir(applicationPathHelper);
        SystemSocketsDir = GetSystemSocketsDir(applicationPathHelper);
    }

    public string UserSocketsDir { get; }
    public string SystemSocketsDir { get; }

    private const string SocketsDirName = ".Sockets";

    private static string GetUserSocketsDir(IApplicationPathHelper applicationPathHelper)
    {
        return Path.Combine(applicationPathHelper.GetFolder(ApplicationFolder.Temp), SocketsDirName);
    }

    private static string GetSystemSocketsDir(IApplicationPathHelper applicationPathHelper)
    {
        return Path.Combine(applicationPathHelper.GetFolder(ApplicationFolder.AppData), SocketsDirName);
    }
}
