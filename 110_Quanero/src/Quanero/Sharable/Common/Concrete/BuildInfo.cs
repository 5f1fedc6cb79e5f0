/*
 * Describes the running build. The name and version come from the entry assembly, the environment
 * and build type are fixed to PRODUCTION and PKG_OR_MSIX, and the install location is derived once
 * from the application base directory.
 */
using System;
using System.IO;
using System.Reflection;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Concrete;

public class BuildInfo : IBuildInfo
{
    public ENVIRONMENT Environment { get; }
    public string Version { get; }
    public string Name { get; }
    public string ApplicationName { get; } = "Vallania Fonts";

    private readonly AssemblyName _assemblyName;
    private readonly string appInstallLocation;

    public BuildInfo()
    {
        _assemblyName = Assembly.GetEntryAssembly().GetName();
        Environment = ENVIRONMENT.PRODUCTION;
        Version = AppVersion();
        Name = GetBuildName();
        appInstallLocation = InstallAppLocation();
        BuildType = BUILD_TYPE.PKG_OR_MSIX;
    }


    public BUILD_TYPE BuildType { get; }

    public string InstallLocation => appInstallLocation;

    private string GetBuildName()
    {
        return _assemblyName?.Name ?? "";
    }

    private static string InstallAppLocation()
    {
        var anApp = AppDomain.CurrentDomain.BaseDirectory;
        // Goes three directory levels up from the base directory; on Windows a base of C:\A\B\C\D\
        // resolves to C:\A.
        var appInstall = Path.GetFullPath(Path.Combine(anApp, @"..\..\.."));
        return appInstall;
    }


    private string AppVersion()
    {
        return Assembly.GetEntryAssembly().GetName().Version?.ToString() ?? "0.0.0.0";
    }
} //BuildInfo class
