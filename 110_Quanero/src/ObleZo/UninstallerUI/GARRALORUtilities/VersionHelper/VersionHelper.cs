/*
 * Chooses a per-platform way to read the installed app's version, and compares dotted version
 * strings. Factory maps the reported platform to Mac or Win and throws for any other platform. Mac
 * reads the short version string from a fixed bundle's Info.plist. Win returns the version cached
 * by the injected app info fetcher. Base parses each string as a System.Version for comparison.
 */
using ObleZo.UninstallerUI.GARRALORUtilities.VersionHelper;
using Quanero.Sharable;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;

using PListNet;
using System;
using System.IO;
using Path = System.IO.Path;

namespace ObleZo.UninstallerUI.GARRALORUtilities.VersionHelper;

public abstract class Base : IVersionHelper
{
    public abstract string GetCurrentAppVersion();

    public int CompareAppVersion(string existingVersion, string availableVersion)
    {
        var existingVersionLevel = new Version(existingVersion);
        var availableVersionLevel = new Version(availableVersion);
        return existingVersionLevel.CompareTo(availableVersionLevel);
    }
}

public class Factory
{
    ISystemInfo systemInfo;
    IAppInfoFetcher appInfoFetcher;
    public Factory(ISystemInfo sysInfo, IAppInfoFetcher appInfoFetcher)
    {
        systemInfo = sysInfo;
        this.appInfoFetcher = appInfoFetcher;
       }
    public IVersionHelper Create()
    {
        return systemInfo.Platform switch
        {
            PLATFORM.MAC => new Mac(),
            PLATFORM.WIN => new Win(appInfoFetcher),
            _ => throw new PlatformNotSupportedException(),
        };
    }
}

public class Mac : Base
{
    public override string GetCurrentAppVersion()
    {
        try
        {
            var infoPagePath = Path.Combine("/Applications/ObleZo/Application/ObleZo.app", "Contents", "Info.plist");
            using (var stream = File.OpenRead(infoPagePath))
            {
                if (PList.Load(stream) is PListNet.Nodes.DictionaryNode infoPageMap && infoPageMap.ContainsKey("CFBundleShortVersionString"))
                {
                    var appVersion = infoPageMap["CFBundleShortVersionString"] as PListNet.Nodes.StringNode;
                    return appVersion.Value;
                }
            }

            // Reached when the plist root is not a dictionary or lacks the key. Any read or parse
            // error also returns this three-part value through the catch below.
            return "0.0.0";
        }
        catch (Exception)
        {
            return "0.0.0";
        }
    }
}

public class Win : Base
{
    private readonly IAppInfoFetcher appInfoFetcher;

    public Win(IAppInfoFetcher appInfoFetcher)
    {
        this.appInfoFetcher = appInfoFetcher;
    }
    public override string GetCurrentAppVersion()
    {
        return appInfoFetcher.Version;
    }
}
