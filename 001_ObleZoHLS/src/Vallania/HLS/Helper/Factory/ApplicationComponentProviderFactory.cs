using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;

namespace Vallania.HLS.Helper.Factory
{
    /// <summary>
    /// Where the installed components of the application live. The executables ship side by side
    /// with this service: in Contents/MacOS of the app bundle (/Applications/&lt;name&gt;.app) on
    /// macOS, in the install folder on Windows. The components ship together, so they share one version: the bundle's
    /// CFBundleShortVersionString on macOS, the build's version otherwise.
    /// </summary>
    public class ApplicationComponentProviderFactory
    {
        private readonly IBuildInfo buildInfo;
        private readonly IPListHelper pListHelper;

        public ApplicationComponentProviderFactory(IBuildInfo buildInfo, IPListHelper pListHelper)
        {
            this.buildInfo = buildInfo;
            this.pListHelper = pListHelper;
        }

        /// <summary>
        /// Each call builds a new provider, so the Info.plist is read again every time.
        /// </summary>
        public IApplicationComponentProvider Create(PLATFORM platform) => new ApplicationComponentProvider(buildInfo, pListHelper, platform);

        private sealed class ApplicationComponentProvider : IApplicationComponentProvider
        {
            private readonly IDictionary<ApplicationComponent, ApplicationComponentInfo> components;

            public ApplicationComponentProvider(IBuildInfo buildInfo, IPListHelper pListHelper, PLATFORM platform)
            {
                // Every executable is resolved next to the running one, whatever the working
                // directory.
                var executableDir = AppContext.BaseDirectory;
                var isWin = platform == PLATFORM.WIN;
                // On macOS the product is installed as /Applications/<ApplicationName>.app.
                ApplicationInstallDir = isWin ? executableDir : Path.Combine("/Applications", buildInfo.ApplicationName + ".app");
                var infoPlist = Path.Combine(ApplicationInstallDir, "Contents", "Info.plist");
                // On macOS without an Info.plist in the bundle, the build's version is used
                // instead.
                var version = !isWin && File.Exists(infoPlist) ? pListHelper.Read("CFBundleShortVersionString", infoPlist) : buildInfo.Version;
                // Adds ".exe" only on Windows, where executables carry that extension.
                string Executable(string name) => Path.Combine(executableDir, isWin ? name + ".exe" : name);

                components = new Dictionary<ApplicationComponent, ApplicationComponentInfo>
                {
                    [ApplicationComponent.HLS] = Info(ApplicationComponent.HLS, "ObleZo.HLS", Executable("ObleZo.HLS")),
                    [ApplicationComponent.FontIO] = Info(ApplicationComponent.FontIO, "Quanero.FontIO", Executable("Quanero.FontIO")),
                    // The tray app is the bundle itself on macOS.
                    [ApplicationComponent.MainUi] = isWin
                        ? Info(ApplicationComponent.MainUi, buildInfo.ApplicationName, Executable(buildInfo.ApplicationName))
                        : Info(ApplicationComponent.MainUi, buildInfo.ApplicationName, ApplicationInstallDir),
                };
                components[ApplicationComponent.MonitorService] = Info(ApplicationComponent.MonitorService, "Quanero.connectMonitor", Executable("Quanero.connectMonitor"));
                Components = components.Keys.ToList();

                // ProcessName drops the extension, e.g. "Quanero.FontIO.exe" gives
                // "Quanero.FontIO" and "/Applications/<name>.app" gives "<name>".
                ApplicationComponentInfo Info(ApplicationComponent component, string name, string path) => new()
                {
                    Component = component,
                    Name = name,
                    Version = version,
                    Path = path,
                    ProcessName = Path.GetFileNameWithoutExtension(path),
                };
            }

            public IList<ApplicationComponent> Components { get; }

            public string ApplicationInstallDir { get; }

            public IList<ApplicationComponentInfo> GetComponentsInfo() => components.Values.ToList();

            /// <summary>
            /// An unknown component gives null rather than throwing, so callers must check.
            /// </summary>
            public ApplicationComponentInfo GetComponentInfo(ApplicationComponent applicationComponent) =>
                components.TryGetValue(applicationComponent, out var info) ? info : null;
        }
    }
}
