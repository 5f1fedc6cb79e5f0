using ObleZo.UninstallerUI.GARRALORUtilities.VersionHelper;
using Quanero.Sharable.Common.Interface;

namespace ObleZo.Utilities.VersionHelper;

/// <summary>
/// Version helper of the running build: its version is the build's version.
/// </summary>
public class Factory
{
    private readonly ISystemInfo systemInfo;
    private readonly IBuildInfo buildInfo;

    public Factory(ISystemInfo systemInfo, IBuildInfo buildInfo)
    {
        this.systemInfo = systemInfo;
        this.buildInfo = buildInfo;
    }

    public IVersionHelper Create() => new BuildVersionHelper(buildInfo);

    private sealed class BuildVersionHelper(IBuildInfo buildInfo) : Base
    {
        public override string GetCurrentAppVersion() => buildInfo.Version;
    }
}
