/*
 * When no PubnubUUID is configured, whether null or empty, the machine id from system info is used
 * in its place.
 */
using Microsoft.Extensions.Options;
using Quanero.Pubnub.Contracts.Configuration;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectService.Configuration.PostConfiguration;

public class PostConfigurePubnubConfig(ISystemInfo systemInfo) : IPostConfigureOptions<PubnubConfiguration>
{
    public void PostConfigure(string name, PubnubConfiguration options)
    {
        if (string.IsNullOrEmpty(options.PubnubUUID))
        {
            options.PubnubUUID = systemInfo.MachineId;
        }
    }
}
