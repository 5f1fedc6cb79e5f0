/*
 * Resolves the Windows data and log roots, which use opposite AppData folders depending on the
 * build type.
 */
using System;
using System.IO;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Helper;

public static class PathHelperWin
{
    public static string GetUserDataPath(IBuildInfo buildInfo)
    {
        var path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        // Data goes to Local AppData, except for MSI builds, which use Roaming AppData; logs do
        // the reverse. BuildInfo fixes the build type to PKG_OR_MSIX, so data lands in Local and
        // logs in Roaming.
        if (buildInfo.BuildType == BUILD_TYPE.MSI)
            path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        return Path.Join(path, buildInfo.ApplicationName);
    }


   
    public static string GetLogDataPath(IBuildInfo buildInfo)
    {
        var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        if (buildInfo.BuildType == BUILD_TYPE.MSI)
            path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        return Path.Join(path, buildInfo.ApplicationName);
    }
}
