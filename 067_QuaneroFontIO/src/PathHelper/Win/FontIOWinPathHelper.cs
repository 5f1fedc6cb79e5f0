/*
 * Computes the Windows locations for the log file, user data, config, temp, the core-library log
 * directory and machine-wide admin config. It mirrors the macOS helper. The base log and user-data
 * directories come from PathHelperWin, and every value is computed once in the constructor.
 */
using Quanero.FontIO.Interface;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.Interface;
using System;
using System.IO;

namespace Quanero.FontIO.PathHelper.Win
{
    public class FontIOWinPathHelper : IFontIOPathHelper, IPathHelper
    {
        private readonly IBuildInfo buildInfo;

        public string LogPath { get; }
        public string ApplicationDataPath { get; }
        public string ConfigPath { get; }
        public string TempPath { get; }
        public string AdminConfigPath { get; }
        public string FontIOCoreLibLogPath { get; }

        public FontIOWinPathHelper(IBuildInfo buildInfo)
        {
            this.buildInfo = buildInfo;
            this.LogPath = GetLogPath();
            this.ApplicationDataPath = GetApplicationDataPath();
            // ConfigPath appends ".config" to ApplicationDataPath, so the ApplicationDataPath
            // assignment must stay above this line.
            this.ConfigPath = GetConfigPath(ApplicationDataPath);
            this.TempPath = GetTempPath();
            this.AdminConfigPath = GetAdminConfigPath();
            this.FontIOCoreLibLogPath = GetFontIOCoreLibLogPath();
        }

        private string GetTempPath()
        {
            return Path.GetTempPath();
        }

        private string GetLogPath()
        {
            // Gives <log data>/logs/<Name>/log.log, so each build name gets its own folder under a
            // "logs" parent it shares with the core-library log directory.
            return Path.Join(PathHelperWin.GetLogDataPath(this.buildInfo), "logs", this.buildInfo.Name, "log.log");
        }

        private string GetFontIOCoreLibLogPath()
        {
            return Path.Join(PathHelperWin.GetLogDataPath(this.buildInfo), "logs", "FontIOCore");
        }

        private string GetConfigPath(string applicationDataPath)
        {
            return Path.Join(applicationDataPath, ".config");
        }

        private string GetApplicationDataPath()
        {
            return PathHelperWin.GetUserDataPath(buildInfo);
        }

        private string GetAdminConfigPath()
        {
            // CommonApplicationData is the machine-wide data folder, so this config is shared by
            // all users, unlike the per-user ConfigPath.
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);            
            return Path.Join(appData, this.buildInfo.ApplicationName, ".config");
        }        
    }
}
