/*
 * Builds the application path helper that matches the running platform, wiring it to a fresh path
 * helper and build info.
 */
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core;
using Quanero.Shareable.Core.Wrappers;
using Quanero.Shareable.Wrappers;

namespace Quanero.UninstallerUI.GARRALORUtilities.PathHelper;

public class PathHelperFactory : IPathHelperFactory
{
	private readonly ISystemInfo _systemInfo;

	public PathHelperFactory(ISystemInfo systemInfo)
	{
		_systemInfo = systemInfo;
	}

	public IApplicationPathHelper Create()
	{
		// Each Create call builds new helper instances rather than reusing earlier ones.
		IPathHelper pathHelper = new Quanero.Shareable.Core.PathHelper(new EnvironmentWrapper());
		IBuildInfo buildInfo = new BuildInfo();
		// Only Mac and Win are supported; any other platform value throws
		// PlatformNotSupportedException.
		return _systemInfo.Platform switch
		{
			Platform.Mac => new ApplicationPathHelperMac(pathHelper, buildInfo),
			Platform.Win => new ApplicationPathHelperWin(pathHelper, buildInfo),
			_ => throw new PlatformNotSupportedException()
		};
	}
}
