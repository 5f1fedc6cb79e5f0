/*
 * Runs after options binding and passes the monitor's executable paths through the injected
 * placeholder resolver to get resolved file paths.
 */
using Microsoft.Extensions.Options;
using Quanero.connectMonitor.Configuration.Options;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.connectMonitor.Configuration.PostConfiguration;

public class PostConfigureMonitorConfig : IPostConfigureOptions<MonitorConfigOptions>
{
    private IPlaceholderResolver _placeholderResolver;

    public PostConfigureMonitorConfig( IPlaceholderResolver placeholderResolver)
    {
        _placeholderResolver = placeholderResolver;
    }

    public void PostConfigure( string name, MonitorConfigOptions options)
    {
        // An empty ServicePath stops the whole step, so UpdaterPath then stays unresolved even
        // when it is set.
        if (string.IsNullOrEmpty(options.ServicePath)) return;
        if ( !string.IsNullOrEmpty(options.UpdaterPath))
        {
            options.UpdaterPath = _placeholderResolver.ResolveAsFilePath(options.UpdaterPath);
        }
        options.ServicePath = _placeholderResolver.ResolveAsFilePath(options.ServicePath);
    }
}
