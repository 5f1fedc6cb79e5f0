/*
 * Builds the Windows locations for logs, per-user data, config, admin config and temp files once
 * in the constructor, from the injected build info. The data and log roots come from
 * PathHelperWin, which picks Local or Roaming AppData by build type. The admin config goes under
 * the machine-wide common application data folder.
 */
#region

using System;
using System.IO;
using Quanero.Sharable.Common.Interface;

#endregion

namespace Quanero.Sharable.Common.Helper.PathHelper.Win;

public class PathHelper : IPathHelper
{
    private readonly IBuildInfo buildInfo;

    private readonly string tempPath;

    public string LogPath { get; }

    public string ApplicationDataPath { get; }

    public string ConfigPath { get; }

    public string AdminConfigPath { get; }

    public string TempPath => tempPath;

    public PathHelper(IBuildInfo buildInfo)
    {
        // Stored before the path calls because each of them reads it. ApplicationDataPath must
        // come before ConfigPath, which is built on it.
        this.buildInfo = buildInfo;
        LogPath = GetLogPath();
        ApplicationDataPath = GetApplicationLocalDataPath();
        ConfigPath = GetConfigPath(ApplicationDataPath);
        tempPath = GetTempPath();
        AdminConfigPath = GetAdminConfigPath();
    }

    private string GetTempPath()
    {
        return Path.GetTempPath();
    }

    /// <summary>
    /// Logs go under "logs", then the build name; for example &lt;log root&gt;\Vallania
    /// Fonts\logs\&lt;Name&gt;\log.log.
    /// </summary>
    private string GetLogPath()
    {
        return Path.Join(PathHelperWin.GetLogDataPath(buildInfo: buildInfo),
            "logs",
            buildInfo.Name,
            "log.log");
    }

    private string GetConfigPath(string applicationDataPath)
    {
        return Path.Join(applicationDataPath, ".config");
    }

    private string GetApplicationLocalDataPath()
    {
        return PathHelperWin.GetUserDataPath(buildInfo);
    }

    private string GetAdminConfigPath()
    {
        // Commonly C:\ProgramData, giving C:\ProgramData\<application name>\.config, which all
        // users share.
        var adminPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        return Path.Join(
            adminPath,
            buildInfo.ApplicationName,
            ".config");
    }
}
