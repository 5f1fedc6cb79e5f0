/*
 * Builds the macOS locations for logs, per-user data, config, admin config and temp files once in
 * the constructor, using the application and build names from the injected build info. Per-user
 * paths sit under the Library folder in the user's home; the admin config sits under the
 * system-wide /Library.
 */
using System;
using System.IO;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Helper.PathHelper.Mac;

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
        // The build info is stored first because every path builder below reads it.
        // ApplicationDataPath must be assigned before ConfigPath, which is built from it.
        this.buildInfo = buildInfo;
        LogPath = GetLogPath();
        ApplicationDataPath = GetApplicationDataPath();
        ConfigPath = GetConfigPath(ApplicationDataPath);
        tempPath = GetTempPath();
        AdminConfigPath = GetAdminConfigPath();
    }

    private string GetTempPath()
    {
        return Path.GetTempPath();
    }

    /// <summary>
    /// For example ~/Library/Logs/Vallania Fonts/&lt;Name&gt;/log.log.
    /// </summary>
    private string GetLogPath()
    {
        return Path.Join([
            GetUserLibraryPath(),
            "Logs",
            buildInfo.ApplicationName,
            buildInfo.Name,
            "log.log"
        ]);
    }

    private string GetConfigPath(string applicationDataPath)
    {
        return Path.Join(applicationDataPath, ".config");
    }

    private string GetApplicationDataPath()
    {
        return Path.Join(GetUserLibraryPath(), "Application Support", buildInfo.ApplicationName);
    }

    private string GetUserLibraryPath()
    {
        var homeUserPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        return Path.Join(homeUserPath, "Library");
    }

    private string GetAdminConfigPath()
    {
        return Path.Join("/Library", "Application Support", buildInfo.ApplicationName, ".config");
    }
}
