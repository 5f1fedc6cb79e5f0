/*
 * Prepares the log file path for the current application mode before the base post-configuration
 * runs. {LogDir} becomes {SystemLogDir} for the uninstaller and {UserLogDir} otherwise. {Mode}
 * becomes the lower-case mode name, such as userlogon.
 */
using Microsoft.Extensions.Options;
using Quanero.ConnectService.Abstract;
using Quanero.ConnectService.Enums;
using Quanero.Logger.Contracts.Config;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Configurations.PostConfigurations;

namespace Quanero.ConnectService.Configuration.PostConfiguration;

public class PostConfigureConnectServiceLogConfig(
    IPlaceholderResolver placeholderResolver,
    IConnectBSContextProvider contextProvider
) : PostConfigureLogConfig(placeholderResolver)
{
    public override void PostConfigure(string name, LoggerOptions options)
    {
        if (!string.IsNullOrEmpty(options.File?.FilePath))
        {
            options.File!.FilePath = options.File.FilePath
                .Replace("{LogDir}", GetLogDirPlaceholder())
                .Replace("{Mode}", contextProvider.Mode.ToString().ToLowerInvariant())
                ;
        }

        // Runs after the substitutions, so the base step sees the placeholders inserted for
        // {LogDir}.
        base.PostConfigure(name, options);
    }

    private string GetLogDirPlaceholder()
    {
        return contextProvider.Mode switch
        {
            ApplicationMode.UNINSTALLER => "{SystemLogDir}",
            _ => "{UserLogDir}"
        };
    }
}
