/*
 * Creates the process helper for the running platform. Every helper it makes is given a logger
 * factory that discards output.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Wrappers;

namespace Quanero.UninstallerUI.GARRALORUtilities.ProcessHelper;

public class QuaneroProcessHelperFactory
{
	private readonly ISystemInfo _systemInfo;
	private readonly ILoggerFactory _loggerFactory;

	public QuaneroProcessHelperFactory(ISystemInfo systemInfo)
	{
		_systemInfo = systemInfo;
		// Because this is NullLoggerFactory, log calls made inside the created helpers produce no
		// output.
		_loggerFactory = NullLoggerFactory.Instance;
	}

	public IProcessHelper Create()
	{
		// Any platform other than Mac or Win throws PlatformNotSupportedException.
		return _systemInfo.Platform switch
		{
			Platform.Mac => new ProcessHelperMac(_loggerFactory),
			Platform.Win => new ProcessHelperWin(_loggerFactory),
			_ => throw new PlatformNotSupportedException()
		};
	}
}
