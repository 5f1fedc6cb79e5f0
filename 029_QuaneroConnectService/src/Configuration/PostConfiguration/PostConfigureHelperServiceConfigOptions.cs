/*
 * Resolves placeholders in the helper service's ExecutablePath as a file path, leaving a null or
 * empty path unchanged.
 */
using Microsoft.Extensions.Options;
using Quanero.ConnectService.Configuration.Options;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectService.Configuration.PostConfiguration;

public class PostConfigureHelperServiceConfigOptions(IPlaceholderResolver placeholderResolver) : IPostConfigureOptions<HelperServiceConfigOptions>
{
    public void PostConfigure(string name, HelperServiceConfigOptions options)
    {
        // Only null or empty is skipped here, so a whitespace-only path still goes to the
        // resolver.
        if (string.IsNullOrEmpty(options.ExecutablePath))
        {
            return;
        }

        options.ExecutablePath = placeholderResolver.ResolveAsFilePath(options.ExecutablePath);
    }
}
