using System;
using System.IO;
using ObleZo.HLS.Abstract;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.SettingsManager;

namespace ObleZo.HLS.PathHelper
{
    /// <summary>
    /// Path helper of the local service: the shared folders of the platform plus the folders of
    /// its databases. One instance serves as both the service's and the shared path helper.
    /// </summary>
    public class Factory : ObleZo.HLS.Abstract.IPathHelperFactory
    {
        private readonly ISystemInfo systemInfo;
        private readonly IBuildInfo buildInfo;
        private readonly IHLSContextProvider hlsContextProvider;
        private readonly IUserSettingsManager userSettingsManager;
        private IHLSPathHelper instance;

        public Factory(ISystemInfo systemInfo, IBuildInfo buildInfo, IHLSContextProvider hlsContextProvider, IUserSettingsManager userSettingsManager)
        {
            this.systemInfo = systemInfo;
            this.buildInfo = buildInfo;
            this.hlsContextProvider = hlsContextProvider;
            this.userSettingsManager = userSettingsManager;
        }

        public IHLSPathHelper CreateInstance()
        {
            return instance ??= systemInfo.Platform switch
            {
                PLATFORM.MAC => new MacPathHelper(buildInfo),
                PLATFORM.WIN => new WinPathHelper(buildInfo),
                _ => throw new PlatformNotSupportedException(),
            };
        }

        public IPathHelper CreateQuaneroInstance() => (IPathHelper)CreateInstance();

        private sealed class MacPathHelper(IBuildInfo buildInfo)
            : Quanero.Sharable.Common.Helper.PathHelper.Mac.PathHelper(buildInfo), IHLSPathHelper, IPathHelper
        {
            // The service's workspace (databases, synced fonts) is the ObleZo folder, the one the
            // uninstaller deletes for every user and FontIO's deactivate-all covers.
            public new string ApplicationDataPath { get; } = Path.Join(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Library", "Application Support", "ObleZo");

            public string DatabasePath => Path.Join(ApplicationDataPath, "Database");

            public string CommonDatabasePath => Path.Join(ApplicationDataPath, "Database", "Common");
        }

        private sealed class WinPathHelper(IBuildInfo buildInfo)
            : Quanero.Sharable.Common.Helper.PathHelper.Win.PathHelper(buildInfo), IHLSPathHelper
        {
            public string DatabasePath => Path.Join(ApplicationDataPath, "Database");

            public string CommonDatabasePath => Path.Join(ApplicationDataPath, "Database", "Common");
        }
    }
}
