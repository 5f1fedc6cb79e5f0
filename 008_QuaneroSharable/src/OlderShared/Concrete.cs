// The older shared classes, moved here from 067_QuaneroFontIO/src/Sharable/Concrete.cs so that 001 and 067 share one copy.
using System.Security.Cryptography;
using System.Text;
using System.IO.Abstractions;
using Claunia.PropertyList;
using Microsoft.Extensions.Configuration;
using Quanero.Sharable.Common.DataModal.Configurations.Analytics;
using Quanero.Sharable.Common.DataModal.Configurations.Application;
using Quanero.Sharable.Common.DataModal.Configurations.Authentication;
using Quanero.Sharable.Common.DataModal.Configurations.ConsistencyWatcher;
using Quanero.Sharable.Common.DataModal.Configurations.Crypto;
using Quanero.Sharable.Common.DataModal.Configurations.Download;
using Quanero.Sharable.Common.DataModal.Configurations.FontIO;
using Quanero.Sharable.Common.DataModal.Configurations.Logger;
using Quanero.Sharable.Common.DataModal.Configurations.Network;
using Quanero.Sharable.Common.DataModal.Configurations.Public;
using Quanero.Sharable.Common.DataModal.Configurations.Pubnub;
using Quanero.Sharable.Common.DataModal.Configurations.ServiceRestart;
using Quanero.Sharable.Common.DataModal.Configurations.Sync;
using Quanero.Sharable.Common.DataModal.Configurations.SyncService;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Concrete
{
    /// <summary>
    /// MD5 of the UTF-8 text, as lower-case hex.
    /// </summary>
    public class HashCalculator : IHashCalculator
    {
        public string ComputeHash(string input)
        {
            // A null input hashes like an empty string. The hex is lower-cased so that text
            // comparisons with other lower-case hashes match.
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input ?? string.Empty))).ToLowerInvariant();
        }
    }

    /// <summary>
    /// String values of a property list file (the macOS defaults format).
    /// </summary>
    public class PListHelper : IPListHelper
    {
        private readonly IFileSystem fileSystem;

        public PListHelper(IFileSystem fileSystem)
        {
            this.fileSystem = fileSystem;
        }

        public string Read(string key, string filePath)
        {
            // A missing file reads as an empty value, the same as a missing key.
            if (!fileSystem.File.Exists(filePath))
            {
                return string.Empty;
            }
            // The file's root must be a dictionary; any other root type makes the cast throw.
            var dict = (NSDictionary)PropertyListParser.Parse(fileSystem.File.ReadAllBytes(filePath));
            // Values that are not strings come back through their ToString.
            return dict.TryGetValue(key, out var value) ? value.ToString() ?? string.Empty : string.Empty;
        }

        public void Save(Dictionary<string, string> plistDict, string filePath)
        {
            // The existing file is read first, so saving a few keys keeps all the others.
            var dict = fileSystem.File.Exists(filePath)
                ? (NSDictionary)PropertyListParser.Parse(fileSystem.File.ReadAllBytes(filePath))
                : new NSDictionary();
            foreach (var pair in plistDict)
            {
                // Every value is written as a string, replacing any earlier value and type under
                // that key.
                dict[pair.Key] = new NSString(pair.Value);
            }
            // A bare file name has no directory part, and CreateDirectory would throw on an empty
            // path.
            string? directory = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directory))
            {
                fileSystem.Directory.CreateDirectory(directory);
            }
            // Always written as XML, whatever format the file had before.
            fileSystem.File.WriteAllText(filePath, dict.ToXmlPropertyList());
        }
    }

    /// <summary>
    /// The installation id kept in the user settings; a new one is made and stored on first use.
    /// </summary>
    public class UserInstallationIdProvider : IUserInstallationIdProvider
    {
        private const string InstallationIdKey = "UserInstallationId";
        private readonly Quanero.Sharable.SettingsManager.IUserSettingsManager userSettingsManager;

        public UserInstallationIdProvider(Quanero.Sharable.SettingsManager.IUserSettingsManager userSettingsManager)
        {
            this.userSettingsManager = userSettingsManager;
        }

        public string UserInstallationId
        {
            get
            {
                // A missing key reads as empty, and that is what triggers a new id.
                var id = userSettingsManager.Get(InstallationIdKey);
                if (string.IsNullOrEmpty(id))
                {
                    // The new id is stored before it is returned, so later reads give the same
                    // value.
                    id = Guid.NewGuid().ToString();
                    userSettingsManager.Set(new Dictionary<string, string> { { InstallationIdKey, id } });
                }
                return id;
            }
        }
    }

    /// <summary>
    /// The signed-in user's details, held in memory.
    /// </summary>
    public class UserInfo : IUserInfo
    {
        public string GlobalUserId { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string GlobalCustId { get; set; } = string.Empty;
        public string SapId { get; set; } = string.Empty;
        public string OrganizationName { get; set; } = string.Empty;
        public string RoleString { get; set; } = string.Empty;
        public bool? IsCompanyTrial { get; set; }

        public void DeleteUserInfo()
        {
            // Reset to empty rather than null, matching the initial values.
            GlobalUserId = Email = GlobalCustId = SapId = OrganizationName = RoleString = string.Empty;
            // Null rather than false, so an unknown trial state stays distinct from a known one.
            IsCompanyTrial = null;
        }
    }

    /// <summary>
    /// Typed sections of the settings; a missing section gives the options' defaults.
    /// </summary>
    public class AppConfigManager : IAppConfigManager
    {
        private readonly IConfiguration config;

        public AppConfigManager(IConfiguration config)
        {
            this.config = config;
        }

        /// <summary>
        /// Binding sets only the keys present in the section, and other properties keep their
        /// initialisers. A missing section gives new T().
        /// </summary>
        private T Get<T>(string section) where T : new() => config.GetSection(section).Get<T>() ?? new T();

        public PubnubConfigOptions GetPubnubConfigurationOption() => Get<PubnubConfigOptions>("Pubnub");
        public CryptoConfigOptions GetCryptoConfigurationOption() => Get<CryptoConfigOptions>("Crypto");
        public ApplicationConfigOptions GetApplicationConfigOptions() => Get<ApplicationConfigOptions>("Application");
        public AuthenticationConfigOptions GetAuthenticationConfigOptions() => Get<AuthenticationConfigOptions>("Authentication");
        public NetworkConfiguration GetNetworkConfigurationOptions() => Get<NetworkConfiguration>("Network");
        public AnalyticsConfigOptions GetAnalyticsConfigOptions() => Get<AnalyticsConfigOptions>("Analytics");
        /// <summary>
        /// Same options type as Crypto, read from its own section.
        /// </summary>
        public CryptoConfigOptions GetDecryptCryptoConfigurationOption() => Get<CryptoConfigOptions>("DecryptCrypto");
        public ConsistencyWatcherConfigOptions GetConsistencyWatcherConfigOptions() => Get<ConsistencyWatcherConfigOptions>("ConsistencyWatcher");
        public SyncConfigOptions GetSyncConfigOptions() => Get<SyncConfigOptions>("Sync");
        public SyncServiceConfigOptions GetSyncServiceConfigOptions() => Get<SyncServiceConfigOptions>("SyncService");
        public FontIOConfigOptions GetFontIOConfigOptions() => Get<FontIOConfigOptions>("FontIO");
        public DownloaderConfigOptions GetDownloaderConfigOptions() => Get<DownloaderConfigOptions>("Downloader");
        /// <summary>
        /// RestartConfigOptions comes from the NotificationRetry section, not from a section named
        /// after the class.
        /// </summary>
        public RestartConfigOptions GetNotificationRetryConfigOptions() => Get<RestartConfigOptions>("NotificationRetry");
        public PerformanceLogOptions GetPerformanceLogOptions() => Get<PerformanceLogOptions>("PerformanceLog");
        public MfepCleanupConfigOptions GetMfepCleanupConfigOptions() => Get<MfepCleanupConfigOptions>("MfepCleanup");
        /// <summary>
        /// Same fallback to defaults as the other sections.
        /// </summary>
        public ThinClientConfig GetThinClientConfigOptions() => config.GetSection("ThinClient").Get<ThinClientConfig>() ?? new ThinClientConfig();
        /// <summary>
        /// Read directly by key; an absent locale gives an empty string, not null.
        /// </summary>
        public string GetLocaleConfig() => config["Application:Locale"] ?? string.Empty;
    }

    /// <summary>
    /// The user running the process: name from the environment, id from "id -u" on macOS and the
    /// account SID on Windows.
    /// </summary>
    public class SysUserInfoFactory : ISysUserInfoFactory
    {
        private readonly ISystemInfo systemInfo;
        private readonly IQuaneroProcessHelper processHelper;

        public SysUserInfoFactory(ISystemInfo systemInfo, IQuaneroProcessHelper processHelper)
        {
            this.systemInfo = systemInfo;
            this.processHelper = processHelper;
        }

        public ISysUserInfo Create() => new SysUserInfo(systemInfo, processHelper);

        private class SysUserInfo : ISysUserInfo
        {
            private readonly ISystemInfo systemInfo;
            private readonly IQuaneroProcessHelper processHelper;

            public SysUserInfo(ISystemInfo systemInfo, IQuaneroProcessHelper processHelper)
            {
                this.systemInfo = systemInfo;
                this.processHelper = processHelper;
                // Name and id are read once here, so a change of user needs a new instance from
                // Create.
                CurrentUserName = Environment.UserName;
                CurrentUserId = GetUserId(CurrentUserName);
            }

            public string CurrentUserName { get; }
            public string CurrentUserId { get; }

            public string[] GetAllUsers()
            {
                // On Windows, the parent of the current profile folder is taken as the folder that
                // holds every profile.
                string usersDir = systemInfo.Platform == PLATFORM.WIN
                    ? Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)) ?? string.Empty
                    : "/Users";
                // Folder names are returned as user names; a missing folder gives an empty array.
                return Directory.Exists(usersDir) ? Directory.GetDirectories(usersDir).Select(Path.GetFileName).ToArray()! : Array.Empty<string>();
            }

            public string GetUserId(string userName)
            {
                // On Windows the SID is always that of the account running the process, whatever
                // userName is passed.
                if (systemInfo.Platform == PLATFORM.WIN)
                {
#pragma warning disable CA1416
                    return System.Security.Principal.WindowsIdentity.GetCurrent().User?.Value ?? string.Empty;
#pragma warning restore CA1416
                }
                // A non-zero exit, for example for an unknown user, gives an empty id.
                var (exitCode, output, _) = processHelper.ExecProcess("/usr/bin/id", new List<string> { "-u", userName });
                // Trim drops the trailing newline of the command's output.
                return exitCode == 0 ? output.Trim() : string.Empty;
            }
        }
    }
}

namespace Quanero.Sharable.SettingsManager
{
    /// <summary>
    /// User settings: a property list in the user's Preferences on macOS, values under the user's
    /// registry key on Windows.
    /// </summary>
    public class SettingsManagerFactory
    {
        private readonly ISystemInfo systemInfo;
        private readonly IPListHelper plistHelper;
        private readonly IBuildInfo buildInfo;
        private readonly IRegistryService registryService;

        public SettingsManagerFactory(ISystemInfo systemInfo, IPListHelper plistHelper, IBuildInfo buildInfo, IRegistryService registryService)
        {
            this.systemInfo = systemInfo;
            this.plistHelper = plistHelper;
            this.buildInfo = buildInfo;
            this.registryService = registryService;
        }

        public IUserSettingsManager CreateUserSettingsManager()
        {
            // Windows keeps user settings in the registry; every other platform uses the property
            // list.
            if (systemInfo.Platform == PLATFORM.WIN)
            {
                return new RegistryUserSettingsManager(registryService);
            }
            // With ApplicationName "App" this gives <home>/Library/Preferences/App.plist.
            var plistPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Library", "Preferences",
                buildInfo.ApplicationName + ".plist");
            return new PListUserSettingsManager(plistHelper, plistPath);
        }

        /// <summary>
        /// Machine-wide settings: a property list in /Library/Preferences on macOS, values under the
        /// system registry key on Windows.
        /// </summary>
        public ISystemSettingsManager CreateSystemSettingsManager()
        {
            if (systemInfo.Platform == PLATFORM.WIN)
            {
                return new RegistrySystemSettingsManager(registryService);
            }
            var plistPath = Path.Combine("/Library", "Preferences", buildInfo.ApplicationName + ".plist");
            return new PListSystemSettingsManager(plistHelper, plistPath);
        }

        private class PListSystemSettingsManager(IPListHelper plistHelper, string plistPath) : ISystemSettingsManager
        {
            /// <summary>
            /// Save merges into the file, so keys not in dict keep their values.
            /// </summary>
            public void Set(Dictionary<string, string> dict) => plistHelper.Save(dict, plistPath);
            public string Get(string key) => plistHelper.Read(key, plistPath);
        }

        private class RegistrySystemSettingsManager(IRegistryService registryService) : ISystemSettingsManager
        {
            public void Set(Dictionary<string, string> dict) => registryService.AddKeyValue(registryService.GetSystemRegistryKey(), dict);
            /// <summary>
            /// A key the registry does not return reads as empty, matching the property list side.
            /// </summary>
            public string Get(string key) => registryService.GetKeyValue(registryService.GetSystemRegistryKey(), new[] { key }).TryGetValue(key, out var value) ? value : string.Empty;
        }

        private class PListUserSettingsManager(IPListHelper plistHelper, string plistPath) : IUserSettingsManager
        {
            public void Set(Dictionary<string, string> dict) => plistHelper.Save(dict, plistPath);
            public string Get(string key) => plistHelper.Read(key, plistPath);
        }

        private class RegistryUserSettingsManager(IRegistryService registryService) : IUserSettingsManager
        {
            public void Set(Dictionary<string, string> dict) => registryService.AddKeyValue(registryService.GetUserRegistryKey(), dict);
            public string Get(string key) => registryService.GetKeyValue(registryService.GetUserRegistryKey(), new[] { key }).TryGetValue(key, out var value) ? value : string.Empty;
        }
    }
}

namespace Quanero.Sharable.SocketOptions
{
    /// <summary>
    /// Folders of the Unix sockets: the user's under Application Support, the system-wide one in the
    /// shared users folder.
    /// </summary>
    public class SocketOptions : ISocketOptions
    {
        public SocketOptions(IBuildInfo buildInfo, ISystemInfo systemInfo, ISysUserInfo sysUserInfo)
        {
            // UserDir is the same macOS-style path on every platform; only SystemDir depends on
            // the platform.
            UserDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Library", "Application Support",
                buildInfo.ApplicationName, ".Sockets");
            // Windows uses the common application data folder; other platforms use /Users/Shared,
            // which every user can reach.
            SystemDir = systemInfo.Platform == PLATFORM.WIN
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), buildInfo.ApplicationName, ".Sockets")
                : Path.Combine("/Users/Shared", buildInfo.ApplicationName, ".Sockets");
        }

        public string SystemDir { get; }
        public string UserDir { get; }
    }
}

namespace Quanero.Sharable.NamedPipeOptions
{
    /// <summary>
    /// Prefix that names pipes per user, so that each user's pipes stay apart.
    /// </summary>
    public class NamedPipeOptions : INamedPipeOptions
    {
        public NamedPipeOptions(ISysUserInfo sysUserInfo)
        {
            // Example: user "ann" gives the prefix "ann_".
            UserPrefix = sysUserInfo.CurrentUserName + "_";
        }

        public string UserPrefix { get; }
    }
}
