/*
 * Resolves placeholders in NotificationServicePath as a file path once options are bound. A null
 * or empty path stays as configured.
 */
using Microsoft.Extensions.Options;
using Quanero.NotificationService.Contracts.Configuration;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectService.Configuration.PostConfiguration;

public class PostConfigureNotificationServiceConfig(IPlaceholderResolver placeholderResolver)
    : IPostConfigureOptions<NotificationServiceConfig>
{
    public void PostConfigure(string name, NotificationServiceConfig options)
    {
        if (string.IsNullOrEmpty(options.NotificationServicePath))
        {
            return;
        }

        options.NotificationServicePath = placeholderResolver.ResolveAsFilePath(options.NotificationServicePath);
    }
}
