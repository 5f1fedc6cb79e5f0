using System.Diagnostics;
using System.IO.Abstractions;
using ObleZo.UninstallerUI.GARRALORUtilities.VersionHelper;
using ObleZo.Utilities.Abstract;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.Interface;

namespace ObleZo.Utilities.ApplicationLauncher;

/// <summary>
/// Builds the launcher that starts the product's components from their installed paths.
/// </summary>
public class ApplicationLauncherFactory
{
    private readonly ISystemInfo systemInfo;
    private readonly IQuaneroProcessHelper processHelper;
    private readonly IApplicationComponentProvider applicationComponentProvider;
    private readonly ObleZo.Utilities.Abstract.IPListHelper pListHelper;
    private readonly IVersionHelper versionHelper;
    private readonly IFileSystem fileSystem;
    private readonly ISysUserInfo sysUserInfo;

    public ApplicationLauncherFactory(ISystemInfo systemInfo, IQuaneroProcessHelper processHelper, IApplicationComponentProvider applicationComponentProvider,
        ObleZo.Utilities.Abstract.IPListHelper pListHelper, IVersionHelper versionHelper, IFileSystem fileSystem, ISysUserInfo sysUserInfo)
    {
        this.systemInfo = systemInfo;
        this.processHelper = processHelper;
        this.applicationComponentProvider = applicationComponentProvider;
        this.pListHelper = pListHelper;
        this.versionHelper = versionHelper;
        this.fileSystem = fileSystem;
        this.sysUserInfo = sysUserInfo;
    }

    /// <summary>
    /// Each call gives a new launcher, which uses only the component provider and the file system.
    /// </summary>
    public IApplicationLauncher Create() => new ComponentLauncher(applicationComponentProvider, fileSystem);

    /// <summary>
    /// Starts a component without waiting for it: an app bundle through `open`, any other file
    /// as an executable.
    /// </summary>
    private sealed class ComponentLauncher(IApplicationComponentProvider components, IFileSystem fileSystem) : IApplicationLauncher
    {
        public void LaunchMainApplication(IList<string> arguments) => Launch(ApplicationComponent.MainUi, arguments);

        public void LaunchHls(IList<string> arguments) => Launch(ApplicationComponent.HLS, arguments);

        public void LaunchMS(IList<string> arguments) => Launch(ApplicationComponent.MonitorService, arguments);

        /// <summary>
        /// arguments must not be null; the loop below would throw.
        /// </summary>
        private void Launch(ApplicationComponent component, IList<string> arguments)
        {
            var path = components.GetComponentInfo(component).Path;
            var startInfo = new ProcessStartInfo { UseShellExecute = false };
            // A ".app" path that is not an existing folder is run directly as a file.
            if (path.EndsWith(".app", StringComparison.OrdinalIgnoreCase) && fileSystem.Directory.Exists(path))
            {
                startInfo.FileName = "open";
                // -n starts a new instance even if one is already running; the arguments after
                // --args go to the app, not to open.
                startInfo.ArgumentList.Add("-n");
                startInfo.ArgumentList.Add(path);
                startInfo.ArgumentList.Add("--args");
            }
            else
            {
                startInfo.FileName = path;
            }
            foreach (var argument in arguments)
            {
                startInfo.ArgumentList.Add(argument);
            }
            // Disposing only releases the handle; the app keeps running. A null result from
            // Process.Start is also turned into an exception.
            using var process = Process.Start(startInfo) ?? throw new InvalidOperationException($"Could not start {component} at {path}");
        }
    }
}
