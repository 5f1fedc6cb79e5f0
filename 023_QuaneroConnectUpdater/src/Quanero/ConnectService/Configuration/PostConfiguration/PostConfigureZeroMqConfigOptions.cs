/*
 * Runs after options binding for every ZeroMqConfigOptions instance, whatever its name, and
 * rewrites SocketPath in place so consumers only see resolved directories.
 */
using Microsoft.Extensions.Options;
using Quanero.ConnectService.Configuration.Options;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectService.Configuration.PostConfiguration;

/// <summary>
/// Resolves path placeholders in ZeroMq config (e.g. {UserSocketsDir}, {SystemSocketsDir}) at options configure time,
/// using the platform-specific paths from the socket options provider.
/// </summary>
public class PostConfigureZeroMqConfigOptions : IPostConfigureOptions<ZeroMqConfigOptions>
{
    
    private readonly ISocketOptionsProvider _socketOptionsProvider;
    private const string UserSocketsDirPlaceholder = "{UserSocketsDir}";
    private const string SystemSocketsDirPlaceholder = "{SystemSocketsDir}";

    public PostConfigureZeroMqConfigOptions(ISocketOptionsProvider socketOptionsProvider)
    {
        _socketOptionsProvider = socketOptionsProvider;
    }

    public void PostConfigure(string? name, ZeroMqConfigOptions options)
    {
        // A null or empty path has nothing to substitute and is left as it is.
        if (string.IsNullOrEmpty(options.SocketPath))
        {
            return;
        }

        options.SocketPath = ResolveSocketPath(options.SocketPath);
    }

    private string ResolveSocketPath(string path)
    {
        // Matching ignores case and replaces every occurrence, with the user placeholder first;
        // for example {UserSocketsDir}/app.sock with UserSocketsDir /home/u/.sockets becomes
        // /home/u/.sockets/app.sock.
        return path
            .Replace(UserSocketsDirPlaceholder, _socketOptionsProvider.UserSocketsDir, StringComparison.OrdinalIgnoreCase)
            .Replace(SystemSocketsDirPlaceholder, _socketOptionsProvider.SystemSocketsDir, StringComparison.OrdinalIgnoreCase);
    }
}
