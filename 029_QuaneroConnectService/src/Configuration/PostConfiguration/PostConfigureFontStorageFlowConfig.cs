/*
 * Expands placeholders in FontDownloadFolder through the shared resolver as a file path. A null,
 * empty or whitespace-only folder is left as it is.
 */
using Microsoft.Extensions.Options;
using Quanero.FontStorage.Contracts.Config;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectService.Configuration.PostConfiguration;

public class PostConfigureFontStorageFlowConfig(IPlaceholderResolver placeholderResolver)
    : IPostConfigureOptions<FontStorageFlowConfig>
{
    public void PostConfigure(string name, FontStorageFlowConfig options)
    {
        if (string.IsNullOrWhiteSpace(options.FontDownloadFolder))
        {
            return;
        }

        options.FontDownloadFolder = placeholderResolver.ResolveAsFilePath(options.FontDownloadFolder);
    }
}
