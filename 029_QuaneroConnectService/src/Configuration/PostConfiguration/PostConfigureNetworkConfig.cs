/*
 * Adds identifying headers to the Default HTTP client, creating that client entry when it is
 * absent. Version, machine id, installation id and OS details go into x- headers and into a
 * composed user-agent. A cookie header is added only when the GRAPHQL_AUTH_COOKIE environment
 * variable is non-empty.
 */
using Microsoft.Extensions.Options;
using Quanero.HttpClient.Contracts.Config;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectService.Configuration.PostConfiguration;

public class PostConfigureNetworkConfig(
    IBuildInfo buildInfo,
    ISystemInfo systemInfo,
    IEnvironmentWrapper environmentWrapper,
    IInstallationInfo installationInfo
) : IPostConfigureOptions<NetworkConfig>
{
    private const string GraphQlAuthCookieEnvVar = "GRAPHQL_AUTH_COOKIE";
    private const string UserAgentPrefix = "NGAPP-BS";

    public void PostConfigure(string name, NetworkConfig options)
    {
        if (!options.Clients.TryGetValue("Default", out HttpConfig? httpConfig))
        {
            httpConfig = new HttpConfig();
            options.Clients["Default"] = httpConfig;
        }

        // The result has the form NGAPP-BS/version (platform osversion; arch machineid;
        // installationid), with platform and architecture in lower case. The x-os-platform header
        // keeps the enum's own casing.
        string userAgent =
            $"{UserAgentPrefix}/{buildInfo.AppVersion} " +
            $"({systemInfo.Platform.ToString().ToLowerInvariant()} {systemInfo.OsVersion}; " +
            $"{systemInfo.CpuArchitecture.ToString().ToLowerInvariant()} {systemInfo.MachineId}; " +
            $"{installationInfo.UserInstallationId})";

        httpConfig.DefaultHeaders["x-dt-app-version"] = buildInfo.AppVersion.ToString();
        httpConfig.DefaultHeaders["x-machine-id"] = systemInfo.MachineId;
        httpConfig.DefaultHeaders["x-unique-id"] = installationInfo.UserInstallationId;
        httpConfig.DefaultHeaders["x-os-platform"] = systemInfo.Platform.ToString();
        httpConfig.DefaultHeaders["x-os-version"] = systemInfo.OsVersion;
        httpConfig.DefaultHeaders["user-agent"] = userAgent;

        var graphQlToken = environmentWrapper.GetEnvironmentVariable(GraphQlAuthCookieEnvVar);
        if (!string.IsNullOrEmpty(graphQlToken)) {
            // Two cookies joined by a semicolon: machineId carries the machine id and __Host-.Auth
            // carries the variable's value.
            httpConfig.DefaultHeaders["cookie"] = "machineId=" + systemInfo.MachineId + ";" + "__Host-.Auth=" + graphQlToken;
        }
    }
}
