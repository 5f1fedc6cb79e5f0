/*
 * Expands placeholders in the configured log file path after the options are bound, for every
 * options name, using the injected resolver.
 */
using Quanero.Logger.Contracts.Config;
using Quanero.Shareable.Contracts.Interfaces;
using Microsoft.Extensions.Options;

namespace Quanero.Shareable.Core.Configurations.PostConfigurations;

public class PostConfigureLogConfig : IPostConfigureOptions<LoggerOptions>
{
	IPlaceholderResolver _placeholderResolver;
	public PostConfigureLogConfig(IPlaceholderResolver placeholderResolver)
	{
		_placeholderResolver = placeholderResolver;
	}
	public virtual void PostConfigure(string name, LoggerOptions options)
	{
		// A missing file section or an empty path is left as is.
		if (string.IsNullOrEmpty(options.File?.FilePath)) return;
		options.File!.FilePath =
			_placeholderResolver.ResolveAsFilePath(options.File!.FilePath)!;
	}
}
