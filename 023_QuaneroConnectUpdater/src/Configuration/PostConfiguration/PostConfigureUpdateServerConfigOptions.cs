using Microsoft.Extensions.Options;

using Quanero.ConnectUpdater.Configuration.Options;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectUpdater.Configuration.PostConfiguration;

    /// <summary>
    /// Overrides configured update-server options with process environment values when present.
    /// </summary>
    public class PostConfigureUpdateServerConfigOptions : IPostConfigureOptions<UpdateServerConfigOptions>
    {
        /// <summary>
        /// Overrides the configured version URL with the value from
        /// <c>LANTEBEX_UPDATE_VERSION_URL</c> when it is set.
        /// </summary>
        public const string VersionUrlEnvVar = "LANTEBEX_UPDATE_VERSION_URL";

        /// <summary>
        /// Overrides the deprecation blocklist URL with the value from
        /// <c>LANTEBEX_UPDATE_DEPRECATION_BLOCKLIST_URL</c> when it is set.
        /// </summary>
        public const string DeprecationBlocklistUrlEnvVar = "LANTEBEX_UPDATE_DEPRECATION_BLOCKLIST_URL";

        private readonly IEnvironmentWrapper environmentWrapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="PostConfigureUpdateServerConfigOptions"/> class.
        /// </summary>
        public PostConfigureUpdateServerConfigOptions(IEnvironmentWrapper environmentWrapper)
        {
            this.environmentWrapper = environmentWrapper;
        }

        /// <summary>
        /// Applies update-server environment overrides during options post-configuration.
        /// </summary>
        public void PostConfigure(string? name, UpdateServerConfigOptions options)
        {
            // The name argument is ignored, so these overrides apply to every named instance. An
            // unset, empty or whitespace-only variable keeps the configured URL. Otherwise the
            // trimmed value replaces it, so "  abc  " becomes "abc".
            string? versionUrl = environmentWrapper.GetEnvironmentVariable(VersionUrlEnvVar);
            if (!string.IsNullOrWhiteSpace(versionUrl))
            {
                options.VersionUrl = versionUrl.Trim();
            }

            string? deprecationBlocklistUrl = environmentWrapper.GetEnvironmentVariable(DeprecationBlocklistUrlEnvVar);
            if (!string.IsNullOrWhiteSpace(deprecationBlocklistUrl))
            {
                options.DeprecationBlocklistUrl = deprecationBlocklistUrl.Trim();
            }
        }
    }
