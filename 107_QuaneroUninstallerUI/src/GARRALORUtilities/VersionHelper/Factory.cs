/*
 * Chooses the version helper for the running platform and passes it the shared application path
 * helper. Platforms other than Mac and Win throw PlatformNotSupportedException.
 */
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.UninstallerUI.GARRALORUtilities.VersionHelper;

public class Factory : IVersionHelperFactory
{
	private readonly ISystemInfo _systemInfo;
	private readonly IApplicationPathHelper _applicationPathHelper;

	public Factory(ISystemInfo sysInfo,
		IApplicationPathHelper applicationPathHelper)
	{
		_systemInfo = sysInfo;
		_applicationPathHelper = applicationPathHelper;
	}

	public IVersionHelper Create()
	{
		return _systemInfo.Platform switch
		{
			Platform.Mac => new Mac(_applicationPathHelper),
			Platform.Win => new Win(_applicationPathHelper),
			_ => throw new PlatformNotSupportedException()
		};
	}
}
