/*
 * Post-configuration hook for installed-fonts options; its PostConfigure leaves every value as
 * configured.
 */
using Microsoft.Extensions.Options;
using Quanero.InstalledFonts.Contracts.Configuration;

namespace Quanero.ConnectService.Configuration.PostConfiguration;

public class PostConfigureInstalledFontsConfig : IPostConfigureOptions<InstalledFontsConfig>
{
    public void PostConfigure(string name, InstalledFontsConfig options)
    {
    }
}
