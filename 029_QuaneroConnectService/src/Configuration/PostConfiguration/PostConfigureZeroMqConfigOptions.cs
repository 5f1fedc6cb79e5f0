/*
 * Expands the user and system socket directory placeholders in the ZeroMQ socket path using the
 * socket options provider. A null or empty path is left as it is.
 */
using Microsoft.Extensions.Options;
using Quanero.ConnectService.Configuration.Options;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectService.Configuration.PostConfiguration;

public class PostConfigureZeroMqConfigOptions(ISocketOptionsProvider socketOptionsProvider) : IPostConfigureOptions<ZeroMqConfigOptions>
{
    private const string UserSocketsDirPlaceholder = "{UserSocketsDir}";
    private const string SystemSocketsDirPlaceholder = "{SystemSocketsDir}";
    public void PostConfigure(string name, ZeroMqConfigOptions options)
    {
        if (string.IsNullOrEmpty(options.SocketPath))
        {
            return;
        }

        options.SocketPath = ResolveSocketPath(options.SocketPath);
    }

    private string ResolveSocketPath(string path)
    {
        // Both replacements ignore case, so {usersocketsdir} is expanded too. A path holding both
        // placeholders gets each one replaced.
        return path
            .Replace(UserSocketsDirPlaceholder, socketOptionsProvider.UserSocketsDir, StringComparison.OrdinalIgnoreCase)
            .Replace(SystemSocketsDirPlaceholder, socketOptionsProvider.SystemSocketsDir, StringComparison.OrdinalIgnoreCase);
    }
}
