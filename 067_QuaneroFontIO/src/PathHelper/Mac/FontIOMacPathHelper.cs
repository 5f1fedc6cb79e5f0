/*
 * Computes macOS locations for the log file, per-user application data, configuration, temp files,
 * the core-library log directory and machine-wide admin configuration. All except temp and admin
 * config sit under the user's Library folder. Each value is calculated once in the constructor and
 * exposed as a get-only property.
 */
using Quanero.FontIO.Interface;
using Quanero.Sharable.Common.Interface;
using System;
using System.IO;

namespace Quanero.FontIO.PathHelper.Mac
{
    public class FontIOMacPathHelper : IFontIOPathHelper, IPathHelper
    {
        private readonly IBuildInfo buildInfo;

        public string LogPath { get; }
        public string ApplicationDataPath { get; }
        public string ConfigPath { get; }
        public string TempPath { get; }
        public string AdminConfigPath { get; }
        public string FontIOCoreLibLogPath { get; }

        public FontIOMacPathHelper(IBuildInfo buildInfo)
        {
            this.buildInfo = buildInfo;
            this.LogPath = GetLogPath();
            this.ApplicationDataPath = GetApplicationDataPath();
            // ConfigPath is built from ApplicationDataPath, so the ApplicationDataPath assignment
            // must stay above this line.
            this.ConfigPath = GetConfigPath(ApplicationDataPath);
            this.TempPath = GetTempPath();
            this.AdminConfigPath = GetAdminConfigPath();
            this.FontIOCoreLibLogPath = GetFontIOCoreLibLogPath();
        }

        private string GetLogPath()
        {
            // With ApplicationName "App" and Name "Svc", this gives
            // <home>/Library/Logs/App/Svc/log.log, a file path rather than a directory.
            return Path.Join(GetUserLibraryPath(), "Logs", this.buildInfo.ApplicationName, this.buildInfo.Name, "log.log");
        }
        private string GetFontIOCoreLibLogPath()
        {
            // This is a directory shared by all build names; StartupHelper lists the "*.log" files
            // here when pruning old logs.
            return Path.Join(GetUserLibraryPath(), "Logs", this.buildInfo.ApplicationName, "FontIOCore");
        }
        private string GetConfigPath(string applicationDataPath)
        {
            return Path.Join(applicationDataPath, ".config");
        }

        private string GetTempPath()
        {
            return Path.GetTempPath();
        }

        private string GetApplicationDataPath()
        {
            return Path.Join(GetUserLibraryPath(), "Application Support", this.buildInfo.ApplicationName);
        }

        private string GetUserLibraryPath()
        {
            var UserFolder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            return Path.Join(UserFolder, "Library");
        }

        private string GetAdminConfigPath()
        {
            // An absolute, system-wide Library location used by every user, unlike the per-user
            // paths above.
            return Path.Join("/Library", "Application Support", this.buildInfo.ApplicationName, ".config");
        }
    }
}
