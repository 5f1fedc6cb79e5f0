/*
 * Finishes audit options after configuration binding: it fills the application version into the
 * default user agent and, when no subject ids are configured, uses the machine id as the only
 * subject.
 */
using Microsoft.Extensions.Options;

using Quanero.Audit.Contracts.Configuration;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Audit.Configuration;

public sealed class PostAuditConfiguration : IPostConfigureOptions<AuditConfig>
{
	private readonly IBuildInfo _buildInfo;

	private readonly ISystemInfo _systemInfo;

	public PostAuditConfiguration(IBuildInfo buildInfo, ISystemInfo systemInfo)
	{
		_buildInfo = buildInfo;
		_systemInfo = systemInfo;
	}

	public void PostConfigure(string? name, AuditConfig options)
	{
		// Every "{appVersion}" occurrence is replaced by the version's string form; text without
		// the placeholder is left unchanged.
		options.DefaultUserAgent = options.DefaultUserAgent.Replace(
			oldValue: "{appVersion}",
			newValue: _buildInfo.AppVersion.ToString()
		);

		if (options.SubjectId.Count == 0)
		{
			options.SubjectId = [_systemInfo.MachineId];
		}
	}
}
