/*
 * Fills a dependency injection container for the connect updater host. AddUpdaterServices checks
 * its arguments and registers the configuration and process context. It then chains the updater
 * HTTP client defaults, the shared network, audit and analytics registrations, and
 * AddBusinessServices, and finally adds AkkaService as a hosted service. AddBusinessServices binds
 * option classes to configuration sections, adds post-configuration steps, registers services as
 * singletons, and ends with AddPlatformSpecificServices, which picks the Mac or Windows
 * implementations from ISystemInfo.Platform. Nothing is created here; each registration takes
 * effect only when the built provider first resolves that service.
 */
using System.IO.Abstractions;
using System.Runtime.Versioning;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

using Quanero.Analytics.Core.Extensions;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Audit.Extensions;
using Quanero.ConnectService.Configuration.Options;
using Quanero.ConnectUpdater.Abstract;
using Quanero.ConnectUpdater.Actors.Services.UpdateCheckService;
using Quanero.ConnectUpdater.Configuration.Options;
using Quanero.ConnectUpdater.Configuration.PostConfiguration;
using Quanero.ConnectUpdater.Proxy;
using Quanero.ConnectUpdater.Services;
using Quanero.ConnectUpdater.Services.SignatureVerification;
using Quanero.ConnectUpdater.Utils;
using Quanero.Download.Contracts.Interfaces;
using Quanero.Download.Core;
using Quanero.HttpClient.Core.Extensions;
using Quanero.Logger.Contracts.Config;
using Quanero.ConnectService.Configuration.PostConfiguration;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Factories;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.SingleInstance;
using Quanero.Shareable.Core;
using Quanero.Shareable.Core.SingleInstance;
using Quanero.Shareable.Core.Wrappers;
using Quanero.Shareable.Core.Configurations.PostConfigurations;
using Quanero.Shareable.Wrappers;
using Quanero.Shareable.Wrappers.Factories;
using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Core.Platform;
using Quanero.SudoPrompt.Core.Utilities;
using Quanero.ZeroMqDealer.Contracts.Factories;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Core;
using Quanero.ZeroMqDealer.Core.Factories;
using System.Net;
using Serilog;
namespace Quanero.ConnectUpdater.Configuration;

    /// <summary>
    /// Provides extension methods for registering updater service dependencies in the Microsoft dependency injection container.
    /// </summary>
    /// <remarks>Use <see cref="AddUpdaterServices(IServiceCollection, IConfiguration, IUpdaterContextProvider, ISystemInfo)"/> to populate an <see
    /// cref="IServiceCollection"/> with all infrastructure, configuration, option registration, and updater business services required by the connect updater
    /// application host.</remarks>
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Registers application, HTTP, option, post-configuration, and platform services used by the connect updater host.
        /// </summary>
        /// <remarks>After this method returns, the <see cref="AkkaService"/> hosted service has been registered so the updater actor
        /// system starts with the host environment.</remarks>
        /// <param name="services">The service collection that receives the updater service registrations. Cannot be <see langword="null"/>.</param>
        /// <param name="configuration">The application configuration used for configuration options, HTTP clients, and post-configuration. Cannot be
        /// <see langword="null"/>.</param>
        /// <param name="contextProvider">The process context provider containing application mode and command-line state. Cannot be <see langword="null"/>.</param>
        /// <param name="systemInfo">Provisional system information for registering runtime services before configuration overrides are applied.
        /// Cannot be <see langword="null"/>.</param>
        /// <returns>The same <paramref name="services"/> instance so additional registrations can be chained.</returns>
        public static IServiceCollection AddUpdaterServices(this IServiceCollection services,
            IConfiguration configuration,
            IUpdaterContextProvider contextProvider,
            ISystemInfo systemInfo)
        {
            // These guards run before any registration, so a null collection, configuration or
            // context provider throws and leaves the container untouched.
            ArgumentNullException.ThrowIfNull(services);
            ArgumentNullException.ThrowIfNull(configuration);
            ArgumentNullException.ThrowIfNull(contextProvider);

            // BindConfiguration and the Configure<IConfiguration> callback below resolve
            // IConfiguration from the container, so these bindings read this instance.
            services.AddSingleton(configuration);           
            services.AddSingleton(contextProvider);

            // The primary handler factory resolves ICredentials only when a client's handler is
            // built, so ICredentials can still be registered later in this chain, inside
            // AddBusinessServices.
            services
                .AddUpdaterHttpClients(configuration)
                .AddHttpClients(configuration, configurationSectionKey: "Network")
                .AddAuditServices(sectionName: "Audit")
                .AddAnalyticsService()
                .AddAdobeAnalyticsProvider(configurationSectionPath: "Analytics:Adobe")
                .AddBusinessServices(systemInfo);

            // The host starts hosted services after the provider is built, so every singleton
            // above is available to AkkaService by then.
            services.AddHostedService<AkkaService>();

            return services;
        }

        /// <summary>
        /// Applies a timeout and a proxy-aware primary handler to every client that
        /// IHttpClientFactory builds, unless a client's own configuration replaces them.
        /// </summary>
        private static IServiceCollection AddUpdaterHttpClients(this IServiceCollection services,
            IConfiguration configuration)
        {
            // Options are not built yet at registration time, so the key is read straight from
            // configuration, with the same 120-second default that DownloadConfigOptions uses. A
            // missing key gives null and falls back to 120, while "30" gives a 30-second timeout.
            int timeoutSeconds = configuration.GetValue<int?>("Download:HttpClientTimeOutInSec") ?? 120;

            // These clients are used by app-update discovery and by the deprecation blocklist fetch performed
            // before the main UI actor system changes the global proxy environment variables.
            services.ConfigureHttpClientDefaults(builder =>
            {
                // HttpClient rejects a zero or negative timeout with ArgumentOutOfRangeException,
                // so a configured 0 fails when a client is created, not here.
                builder.ConfigureHttpClient(client => client.Timeout = TimeSpan.FromSeconds(timeoutSeconds));
                // The factory runs each time the client factory builds a new handler, not once per
                // process.
                builder.ConfigurePrimaryHttpMessageHandler(serviceProvider =>
                {
                    // Both credential properties below point at the same ICredentials singleton,
                    // registered as ProxyNetworkCredentials, so every handler answers
                    // authentication challenges from one shared source.
                    var credentialsProvider = serviceProvider.GetRequiredService<ICredentials>();
                    return new SocketsHttpHandler
                    {
                        // Unlike the shared typed clients, this updater-owned client must honor the same
                        // environment proxy settings that are present while the long-lived UI client system runs.
                        UseProxy = true,
                        Proxy = System.Net.Http.HttpClient.DefaultProxy,
                        DefaultProxyCredentials = credentialsProvider,
                        Credentials = credentialsProvider
                    };
                });
            });

            // Makes IHttpClientFactory resolvable even where no named or typed client is declared;
            // calling this again elsewhere in the chain only adds the same registrations.
            services.AddHttpClient();
            return services;

        }
        /// <summary>
        /// Registers infrastructure wrappers, option bindings, post-configuration steps, the
        /// shared, download and updater services, and finally the platform-specific
        /// implementations.
        /// </summary>
        private static IServiceCollection AddBusinessServices(this IServiceCollection services,
            ISystemInfo systemInfo)
        {
            services.AddSingleton<IFileSystem, FileSystem>();
            services.AddSingleton(systemInfo);
            services.AddSingleton<IBuildInfo, BuildInfo>();
            services.AddSingleton<IEnvironmentWrapper,EnvironmentWrapper>();
            services.AddSingleton<IPathHelper,PathHelper>();
            services.AddSingleton<IAssemblyAttributeHelper,AssemblyAttributeHelper>();
            services.AddSingleton<IMutexWrapper, MutexWrapper>();
            services.AddSingleton<ISingleInstanceFactory, SingleInstanceFactory>();
            services.AddSingleton<IDownloadUtilities, DownloadUtilities>();

            //// Register Options
            services.AddOptions<ZeroMqConfigOptions>()
               .BindConfiguration("ZeroMqConfiguration");

            // The environment overrides in PostConfigureUpdateServerConfigOptions are applied on
            // top of this binding.
            services.AddOptions<UpdateServerConfigOptions>().BindConfiguration("UpdateServer");

            services.AddOptions<DownloadConfigOptions>().BindConfiguration("Download");
            services.AddOptions<InstallConfigOptions>().BindConfiguration("Install");
            services.AddOptions<ProxyCredentialRequestOptions>().BindConfiguration(ProxyCredentialRequestOptions.SectionName);
            // These nested objects are filled from the same sections as the standalone options,
            // but they are separate instances. The UpdateServer post-configuration targets
            // UpdateServerConfigOptions and does not reach UpdaterConfigOptions.UpdateServer, so
            // environment URL overrides are seen only through IOptions<UpdateServerConfigOptions>.
            services.AddOptions<UpdaterConfigOptions>()
                .Configure<IConfiguration>((options, config) =>
                {
                    // Binding a missing section changes nothing, so the object keeps its property
                    // defaults, such as "update.zip" or 120 seconds.
                    config.GetSection("Download").Bind(options.Download);
                    config.GetSection("Install").Bind(options.Install);
                    config.GetSection("UpdateServer").Bind(options.UpdateServer);
                });

            services.AddOptions<VaultConfigOptions>().BindConfiguration("VaultConfiguration");


            //// Register PostConfigurations - Order matters for PostConfigure!!!
            services.AddSingleton<IPostConfigureOptions<LoggerOptions>, PostConfigureLogConfig>();
            // Post-configure steps run after all Configure and Bind steps, when an options type is
            // first resolved. Each of these three targets a different options type.
            services.AddSingleton<IPostConfigureOptions<ZeroMqConfigOptions>, PostConfigureZeroMqConfigOptions>();
            // A non-blank LANTEBEX_UPDATE_VERSION_URL replaces the bound VersionUrl after
            // trimming, so surrounding spaces are dropped, while an unset or whitespace-only
            // variable keeps the configured value. The name argument is ignored, so every named
            // instance gets the same override.
            services.AddSingleton<IPostConfigureOptions<UpdateServerConfigOptions>, PostConfigureUpdateServerConfigOptions>();
            ////Register Concrete Services
            services.AddSingleton<IFileSystemHelper, FileSystemHelper>();
            services.AddSingleton<IPlistHelper, PlistHelper>();
            services.AddSingleton<IKeyGenerator, KeyGenerator>();
            services.AddSingleton<ISecureKeyStoreWrapper, SecureKeyStoreWrapper>();
            services.AddSingleton<IKeyManager, KeyManager>();
            services.AddSingleton<IContentDispositionParser, ContentDispositionParser>();
            services.AddSingleton<IStreamWrapper, StreamWrapper>();
            services.AddSingleton<IHashCalculatorFactory, CryptoHashWrapperFactory>();
            services.AddSingleton<IJsonParser, JsonParser>();
            services.AddSingleton<IPlaceholderResolver, PlaceholderResolver>();
            services.AddSingleton<IUtilityActorsProvider, UtilityActorsProvider>();
            services.AddSingleton<IActionActorWrapper, ActionActorWrapper>();

            //ZeroMq - DI Registrations
            services.AddSingleton<IActorDependencyResolver, ActorDependencyResolver>();
            services.AddSingleton<IZeroMqClient, ZeroMqClientAdapter>();
            services.AddSingleton<IZeroMqMessageFactory, ZeroMqMessageFactory>();
            services.AddSingleton<IActorMessageFactory, ActorMessageFactory>();

            //Download Processing - DI Registrations
            services.AddSingleton<IDownloadInputValidator, DownloadInputValidator>();
            // AddSingleton appends, so a service type registered twice, as
            // IContentDispositionParser, IDownloadUtilities, IStreamWrapper and IFileSystemHelper
            // are, resolves to the last registration, while IEnumerable<T> yields both.
            services.AddSingleton<IContentDispositionParser, ContentDispositionParser>();
            services.AddSingleton<IDownloadUtilities, DownloadUtilities>();
            services.AddSingleton<IStreamWrapper, StreamWrapper>();
            services.AddSingleton<IFileSystemHelper, FileSystemHelper>();
            services.AddSingleton<IAssetDownload, AssetDownload>();
            // Sudo Prompt - DI Registrations
            services.AddSingleton<ISudoInputValidator, SudoInputValidator>();

            // Updater Services - DI Registrations
            services.AddSingleton<IVersionCheckService, VersionCheckService>();     
            services.AddSingleton<IConnectIdentityService, ConnectIdentityService>();
            services.AddSingleton<IAppUpdateAuditService, AppUpdateAuditService>();
            services.AddSingleton<IInstallationInfo, InstallationInfo>();
            services.AddSingleton<IConnectServiceAppDeprecatedBlocked, ConnectServiceAppDeprecatedBlocked>();
            services.AddSingleton<IConnectServiceLogout, ConnectServiceLogoutService>();
            services.AddSingleton<IDeprecationBlocklistService, DeprecationBlocklistService>();
            services.AddSingleton<ITrayNotificationService, TrayNotificationService>();
            services.AddSingleton<IProxyCredentialsManager, ProxyCredentialsManager>();
            // This is the ICredentials that the primary HTTP handler factory resolves, so every
            // updater HTTP client authenticates through ProxyNetworkCredentials.
            services.AddSingleton<ICredentials, ProxyNetworkCredentials>();
            services.AddSingleton<IProxyCredentialRequester, ProxyCredentialRequester>();
            // This is registered by its concrete type, so consumers must request
            // UpdateCheckActorDependencies itself rather than an interface.
            services.AddSingleton<UpdateCheckActorDependencies>();

            //Implement IUpdaterUtils based on platform
            AddPlatformSpecificServices(services, systemInfo.Platform);
            // The same collection is returned so AddUpdaterServices can continue the chain.
            return services;
        }
        

        /// <summary>
        /// Any platform other than Mac or Win registers none of these services. Resolving
        /// IUpdaterUtils, IProcessHelper or anything that depends on them then throws when it is
        /// first requested.
        /// </summary>
        private static void AddPlatformSpecificServices(IServiceCollection services, Platform platform)
        {
            // add platform specific implementations of system/environment services 
            switch (platform)
            {
                case Platform.Mac:
                    AddMacServices(services);
                    break;
                case Platform.Win:
                    AddWinServices(services);
                    break;
                default:
                    // do nothing
                    break;
            }
        }

        /// <summary>
        /// The attribute only informs the platform analyzer; the call is gated at run time by the
        /// Platform switch above.
        /// </summary>
        [SupportedOSPlatform("MacOs")]
        private static void AddMacServices(IServiceCollection services)
        {
            services.AddSingleton<IApplicationPathHelper, ApplicationPathHelperMac>();
            services.AddSingleton<IProcessHelper, ProcessHelperMac>();
            services.AddSingleton<ISocketOptionsProvider, SocketOptionsProviderMac>();
            // ISysUserInfo is registered only on Mac, so a service that depends on it cannot be
            // resolved on Windows.
            services.AddSingleton<ISysUserInfo, SysUserInfoMac>();
            services.AddSingleton<IUpdaterUtils, UpdaterUtilsMac>();
            // The Mac installer check uses its own verifier, without the Authenticode reader that
            // Windows registers.
            services.AddSingleton<IInstallerSignatureVerifier, InstallerSignatureVerifierMac>();
            services.AddSingleton<ISudoPromptExecutor, MacExecutor>();
            services.AddSingleton<IVaultHelper, VaultHelperMac>();
            services.AddSingleton<IKeyValueVault, KeyValueVaultMac>();

        }

        [SupportedOSPlatform("Windows")]
        private static void AddWinServices(IServiceCollection services)
        {
            services.AddSingleton<IApplicationPathHelper, ApplicationPathHelperWin>();
            services.AddSingleton<IProcessHelper, ProcessHelperWin>();
            services.AddSingleton<ISocketOptionsProvider, SocketOptionsProviderWin>();
            services.AddSingleton<IUpdaterUtils, UpdaterUtilsWin>();
            // The Authenticode reader and IRegistryService are registered only on Windows, so
            // services needing them cannot be resolved on Mac.
            services.AddSingleton<IAuthenticodeSubjectReader, AuthenticodeSubjectReader>();
            // Paired with the reader above, this gives the Windows installer check a
            // signer-subject reader that the Mac set lacks.
            services.AddSingleton<IInstallerSignatureVerifier, InstallerSignatureVerifierWin>();
            services.AddSingleton<ISudoPromptExecutor, WindowsExecutor>();
            services.AddSingleton<IVaultHelper, VaultHelperWin>();
            services.AddSingleton<IKeyValueVault, KeyValueVaultWin>();
            services.AddSingleton<IRegistryService, RegistryService>();
        }
    }
