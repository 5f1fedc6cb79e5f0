/*
 * Reports the file path of the process's entry assembly and logs it on each call. MacAppHandler
 * tests this path to see whether the app already runs from /tmp.
 */
using ObleZo.UninstallerUI.Platforms.Mac;
using Quanero.Sharable;
using Serilog;
using System.Reflection;

namespace ObleZo.UninstallerUI.Platforms.Mac;

public class MacUninstaller : IMacUninstaller
{
    private readonly Quanero.Sharable.Common.Interface.IQuaneroProcessHelper _processHelper;
    public MacUninstaller(Quanero.Sharable.Common.Interface.IQuaneroProcessHelper processHelper)
    {
        _processHelper = processHelper;
    }
    

    public string GetApplicationLocation()
    {
        var appPath = Assembly.GetEntryAssembly().Location;
        Log.Information("Mac application location: {Location}", appPath);
        return appPath;
    }
}
