// The older shared classes, moved here from 067_QuaneroFontIO/src/Sharable/Logger.cs so that 001 and 067 share one copy.
using Microsoft.Extensions.Configuration;
using Quanero.Sharable.Common.Interface;
using Serilog;

namespace Quanero.Sharable.Common.Logger
{
    /// <summary>
    /// The program's Serilog logger: a daily file at Logger:Path and the console, each event tagged
    /// with the build, platform, machine and installation.
    /// </summary>
    public class QuaneroLoggerFactory
    {
        private readonly IConfiguration config;
        private readonly IBuildInfo buildInfo;
        private readonly ISystemInfo systemInfo;
        private readonly IUserInstallationIdProvider installationIdProvider;
        private readonly IUserInfo userInfo;

        public QuaneroLoggerFactory(IConfiguration config, IBuildInfo buildInfo, ISystemInfo systemInfo,
            IUserInstallationIdProvider installationIdProvider, IUserInfo userInfo)
        {
            this.config = config;
            this.buildInfo = buildInfo;
            this.systemInfo = systemInfo;
            this.installationIdProvider = installationIdProvider;
            this.userInfo = userInfo;
        }

        public ILogger GetLogger()
        {
            var logPath = config["Logger:Path"] ?? "log.log";
            return new LoggerConfiguration()
                .MinimumLevel.Debug()
                .Enrich.WithProperty("AppName", buildInfo.Name)
                .Enrich.WithProperty("Version", buildInfo.Version)
                .Enrich.WithProperty("Environment", buildInfo.Environment.ToString())
                .Enrich.WithProperty("Platform", systemInfo.Platform.ToString())
                .Enrich.WithProperty("MachineId", systemInfo.MachineId)
                .Enrich.WithProperty("InstallationId", installationIdProvider.UserInstallationId)
                .Enrich.WithProperty("UserId", userInfo.GlobalUserId)
                .WriteTo.File(logPath, rollingInterval: RollingInterval.Day)
                .WriteTo.Console()
                .CreateLogger();
        }
    }
}
