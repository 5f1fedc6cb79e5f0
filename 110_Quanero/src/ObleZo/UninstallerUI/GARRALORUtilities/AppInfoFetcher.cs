using System;
using System.Reflection;
using static System.Environment;

namespace ObleZo.UninstallerUI.GARRALORUtilities;

public class AppInfoFetcher : IAppInfoFetcher
{
    private string InstallLocation { set; get; }
    public string Version { get; private set; }

    public AppInfoFetcher()
    {
        InstallLocation = InstallAppLocation();
        // Version is fixed after construction, so every later read returns this cached value.
        Version = AppVersion();
    }

    

    private string InstallAppLocation()
    {
        return AppDomain.CurrentDomain.BaseDirectory;
    }

    private string AppVersion()
    {
        var versionInfo = Assembly.GetEntryAssembly()
                   .GetName()
                   .Version;
        return versionInfo?.ToString() ?? "0.0.0.0";
    }
}
