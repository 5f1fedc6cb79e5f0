/*
 * Registers everything this service needs in the dependency injection container. The public entry
 * point stores the context provider, then chains private steps: bind option classes to
 * configuration sections, register the application services as singletons, add HTTP and GraphQL
 * clients, add analytics and audit, and finally add the AkkaService hosted service. Nothing is
 * constructed here. Registrations are only recorded, and instances are created on first resolution
 * after the provider is built. The ISystemInfo passed in is both registered as a singleton and
 * used to pick which platform block is appended at the end of the business registrations.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Quanero.ConnectService.Abstract;
using Quanero.ConnectService.Actors.Service;
using Quanero.ConnectService.Configuration.Options;
using Quanero.ConnectService.Configuration.PostConfiguration;
using Quanero.ConnectService.SignalActions;
using Quanero.Database.Core.Unified;
using System.Runtime.Versioning;
using Quanero.Sync;
using Quanero.SystemMetrics.Contracts;
using Quanero.SystemMetrics.Core;
using System.IO.Abstractions;
using Quanero.Database.Core.Realm;
using Quanero.Database.Core;
using Quanero.GraphQLClient;
using Quanero.InstalledFonts;
using Quanero.InstalledFonts.Contracts.Configuration;
using Quanero.IWorkIntegration.Services;
using Quanero.IWorkIntegration.Services.Interfaces;
using Quanero.NetworkStatus.Core;
using Quanero.NetworkStatus.Core.Helper;
using Quanero.NetworkStatus.Core.Wrappers;
using Quanero.NetworkStatus.Contracts.Configurations;
using Quanero.Pubnub.Contracts.Configuration;
using Quanero.Pubnub.Contracts.Interfaces;
using Quanero.Pubnub.Core.Wrappers;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.SingleInstance;
using Quanero.Shareable.Core;
using Quanero.Shareable.Core.SingleInstance;
using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Core.Platform;
using Quanero.SudoPrompt.Core.Utilities;
using Quanero.SystemIOBridge.Core.Services;
using Quanero.SystemIOBridge.Core.Helpers;
using Quanero.Shareable.Wrappers;
using Quanero.Shareable.Core.Wrappers;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Wrappers.Factories;
using Quanero.FontBudgetManagement.Contracts.Interfaces;
using Quanero.FontBudgetManagement.Core.Services;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Config;
using Quanero.ZeroMqRequestHandlers.Contracts.Interfaces;
using Quanero.NotificationService.Contracts.Configuration;
using Quanero.OAuth.Core;
using Quanero.FontManager.Core;
using Quanero.InstalledFonts.Contracts.Interfaces;
using Quanero.GraphQlClient.Interfaces;
using Quanero.HttpClient.Core.Extensions;
using Quanero.Pubnub.Core;
using Quanero.PluginManagement.Interfaces;
using Quanero.PluginManagement.Helpers;
using Quanero.PluginManagement.Services;
using PubnubApi;
using Quanero.FontManager.Contracts.Interfaces;
using Quanero.HttpClient.Contracts.Config;
using Quanero.NetworkStatus.Contracts.Interfaces;
using Quanero.ConnectService.Services;
using Quanero.Database.Contracts.Config;
using Quanero.AuthManager;
using Quanero.AuthManager.Contracts.Config;
using Quanero.AuthManager.Contracts.Interfaces;
using Quanero.AuthManager.Services;
using Quanero.Logger.Contracts.Config;
using Quanero.OAuth.Contracts.Interfaces;
using Quanero.SignalActions.Contracts.Interfaces;
using Quanero.SignalActions.Resolvers;
using Quanero.Audit.Extensions;
using Quanero.Database.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Validators;
using Quanero.Shareable.Contracts.Enums;
using Quanero.ZeroMqDealer.Contracts.Factories;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRouter.Contracts.Factories;
using Quanero.ZeroMqRouter.Contracts.Interfaces;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.Sync.Contracts.Config;
using Quanero.PluginManagement.Contracts.Configurations;
using Quanero.FontDownload.Core;
using Quanero.FontDownload.Contracts.Interfaces;
using Quanero.IWorkIntegration.Contracts.Configuration;
using Quanero.Analytics.Core.Extensions;
using Quanero.FontCacheCleanup.Core.Services;
using Quanero.OfflineMode.Contracts.Config;
using Quanero.Download.Core;
using Quanero.Download.Contracts;
using Quanero.Download.Contracts.Interfaces;
using Quanero.FontStorage.Core;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.FontDownload.Contracts.Config;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.FontStorage.Contracts.Config;
using Quanero.FontBudgetManagement.Contracts.Models;

namespace Quanero.ConnectService.Configuration;

/// <summary>
/// Extension methods on IServiceCollection. Only AddConnectBSServices is public, and each private
/// step it chains returns the same collection so the calls read as one fluent sequence.
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Entry point for the host. It registers everything in one call and returns the same
    /// collection for further chaining. Both contextProvider and systemInfo are stored as
    /// ready-made instances, so the container hands out those exact objects rather than
    /// constructing new ones.
    /// </summary>
    public static IServiceCollection AddConnectBSServices(this IServiceCollection services,
        IConfiguration configuration, IConnectBSContextProvider contextProvider, ISystemInfo systemInfo)
    {
        // AddSingleton<TService>(instance) infers TService from the parameter's static type. The
        // registration is therefore keyed by IConnectBSContextProvider, and consumers must request
        // that interface, not the implementing class.
        services.AddSingleton(contextProvider);

        // Option bindings recorded by SetupConfig are evaluated lazily, when an options value is
        // first read, so their place in this chain does not change what they bind. Placement
        // matters only where two steps register the same service type, because a single resolution
        // returns the last registration.
        services
            .SetupConfig(configuration)
            .AddBusinessServices(systemInfo)
            .AddConnectBSHttpClients(configuration)
            .AddAnalyticsServices()
            .AddAuditServices("Audit");

        // The generic host starts IHostedService registrations in the order they were added, at
        // host start and not here. AkkaService's constructor dependencies are resolved at that
        // moment, from the registrations made above or by the host.
        services.AddHostedService<AkkaService>();

        return services;
    }

    /// <summary>
    /// Registers the outbound clients: HTTP clients driven by the configuration, then a
    /// StrawberryShake GraphQL client.
    /// </summary>
    private static IServiceCollection AddConnectBSHttpClients(this IServiceCollection services, 
        IConfiguration configuration)
    {
        services.AddHttpClients(configuration, "Network");

        // CacheAndNetwork is the StrawberryShake strategy that answers from the client store when
        // a cached result exists and also queries the server. Observers of a query may therefore
        // receive a cached result followed by a fresh one.
        services.AddGraphStrawberryClient(StrawberryShake.ExecutionStrategy.CacheAndNetwork);
        
        return services;
    }
    
    /// <summary>
    /// Binds each option class to a named configuration section and adds post-configure and
    /// validation steps. BindConfiguration only records the binding; values are read when IOptions,
    /// IOptionsSnapshot or IOptionsMonitor first needs them. A section name that matches nothing
    /// binds nothing and raises no error, so the class keeps its property initializers and a typo
    /// in any literal below fails silently.
    /// </summary>
    private static IServiceCollection SetupConfig(this IServiceCollection services, 
        IConfiguration configuration)
    {
        // BindConfiguration resolves IConfiguration from the container at bind time, so every
        // section below is read from the instance registered here. If the host has also registered
        // an IConfiguration, this later registration is the one a single resolution returns.
        services.AddSingleton(configuration);

        services
            .AddOptions<VaultConfigOptions>()
            .BindConfiguration("VaultConfiguration");
        
        services
            .AddOptions<SyncConfig>()
            .BindConfiguration("Sync");
        
        services
            .AddOptions<ZeroMqConfigOptions>()
            .BindConfiguration("ZeroMqConfiguration");
        
        services
            .AddOptions<HelperServiceConfigOptions>()
            .BindConfiguration("HelperServiceConfiguration");

        services
            .AddOptions<FontDownloadFlowConfig>()
            .BindConfiguration("FontDownload");

        services
            .AddOptions<DownloaderConfigOptions>()
            .BindConfiguration("Download");

        services
            .AddOptions<FontStorageFlowConfig>()
            .BindConfiguration("FontStorage");

        services
            .AddOptions<PluginManagementConfiguration>()
            .BindConfiguration("PluginManagement");

        services
            .AddOptions<PubnubConfiguration>()
            .BindConfiguration("Pubnub");

        services
            .AddOptions<AuthManagerConfig>()
            .BindConfiguration("AuthManager");

        services
            .AddOptions<Quanero.ZeroMqRequestHandlers.Contracts.Config.ZeroMQMessagePaginationConfig>()
            .BindConfiguration("ZeroMQMessagePaginationConfig");

        // The section key differs from the class name. The settings for
        // DeactivateUnusedFontsOptions live under DeactivateUnusedFontsForBudget in configuration
        // sources.
        services
            .AddOptions<DeactivateUnusedFontsOptions>()
            .BindConfiguration("DeactivateUnusedFontsForBudget");

        // A colon walks into nested sections. An object Unified nested inside an object Database
        // in JSON binds here. With the standard environment variable provider, so does a variable
        // whose name starts with Database__Unified__ followed by a property name.
        services
            .AddOptions<UnifiedDbConfigOptions>()
            .BindConfiguration("Database:Unified");

        services
            .AddOptions<SystemIOBridgeConfig>()
            .BindConfiguration("SystemIOBridge");

        services
            .AddOptions<NetworkStatusConfigurations>()
            .BindConfiguration("NetworkStatus");
        
        services
            .AddOptions<OfflineModeConfig>()
            .BindConfiguration("OfflineMode");
        
        services
            .AddOptions<Quanero.InstalledFonts.Contracts.Configuration.InstalledFontsConfig>()
            .BindConfiguration("InstalledFonts");

        services
            .AddOptions<Quanero.NotificationService.Contracts.Configuration.NotificationServiceConfig>()
            .BindConfiguration("NotificationService");
        // Post-configure actions run after every Configure action for the same options type,
        // including the binding just above. PostConfigureNotificationServiceConfig therefore sees
        // the bound values and may fill or overwrite them; sitting next to the binding does not
        // change that order.
        services.AddSingleton<IPostConfigureOptions<NotificationServiceConfig>, PostConfigureNotificationServiceConfig>();

        services
            .AddOptions<Quanero.IWorkIntegration.Contracts.Configuration.IWorkIntegrationConfig>()
            .BindConfiguration("IWorkIntegration");

        services
            .AddOptions<ConnectServiceConfigOptions>()
            .BindConfiguration("ConnectService");
        
        // The options factory collects every IPostConfigureOptions<T> as an enumerable, so several
        // can coexist for one T and run in registration order. Each is called for every named
        // instance of its type, and the implementation decides whether the name matters.
        services.AddSingleton<IPostConfigureOptions<NetworkConfig>, PostConfigureNetworkConfig>();
        services.AddSingleton<IPostConfigureOptions<LoggerOptions>, PostConfigureConnectServiceLogConfig>();
        services.AddSingleton<IPostConfigureOptions<HelperServiceConfigOptions>, PostConfigureHelperServiceConfigOptions>();
        services.AddSingleton<IPostConfigureOptions<ZeroMqConfigOptions>, PostConfigureZeroMqConfigOptions>();
        services.AddSingleton<IPostConfigureOptions<PubnubConfiguration>, PostConfigurePubnubConfig>();
        services.AddSingleton<IPostConfigureOptions<InstalledFontsConfig>, PostConfigureInstalledFontsConfig>();
        services.AddSingleton<IPostConfigureOptions<FontStorageFlowConfig>, PostConfigureFontStorageFlowConfig>();
        services.AddSingleton<IPostConfigureOptions<AuthManagerConfig>, PostConfigureAuthManagerConfig>();
        // Validation runs after the binding and after PostConfigurePubnubConfig, when the options
        // value is first created. A failure throws OptionsValidationException from that first
        // Value access, since no ValidateOnStart call here moves the check to host startup.
        services.AddSingleton<IValidateOptions<PubnubConfiguration>, PubnubConfigValidator>();
        
        
        services
            .AddOptions<Quanero.Shareable.Contracts.Configurations.AkkaMonitoringConfig>()
            .BindConfiguration("AkkaMonitoring"); 

                    
        // PluginManagementPaths is a different section from PluginManagement, which is bound to
        // PluginManagementConfiguration above, so the two option classes read separate settings.
        services
            .AddOptions<Quanero.SystemIOBridge.Contracts.Config.PluginConfig>()
            .BindConfiguration("PluginManagementPaths");

        return services;
    }

    /// <summary>
    /// Registers the application services, all as singletons. Each is created once per provider on
    /// first request and shared by every consumer, so any state it keeps lasts as long as the
    /// provider. A scoped dependency would be captured for that whole lifetime, and scope
    /// validation rejects it. Cross-platform services come first, and the platform block is
    /// appended last, chosen from the systemInfo argument.
    /// </summary>
    private static IServiceCollection AddBusinessServices(this IServiceCollection services, ISystemInfo systemInfo)
    {
        // FileSystem from System.IO.Abstractions forwards to the real System.IO APIs. Consumers
        // that take IFileSystem can be given an in-memory file system in tests instead.
        services.AddSingleton<IFileSystem, FileSystem>();
        // This is the same instance whose Platform value selects the platform block at the end of
        // this method, so the resolved ISystemInfo and the registered platform services match at
        // registration time.
        services.AddSingleton(systemInfo);
        services.AddSingleton<IBuildInfo, BuildInfo>();
        services.AddSingleton<IEnvironmentWrapper, EnvironmentWrapper>();

        services.AddSingleton<IPathHelper, PathHelper>();
        services.AddSingleton<IAssemblyAttributeHelper, AssemblyAttributeHelper>();
        services.AddSingleton<IFileSystemHelper, FileSystemHelper>();
        services.AddSingleton<IContentDispositionParser, ContentDispositionParser>();
        services.AddSingleton<IStreamWrapper, StreamWrapper>();
        services.AddSingleton<IHashCalculatorFactory, CryptoHashWrapperFactory>();

        services.AddSingleton<IJsonParser, JsonParser>();

        services.AddSingleton<ISingleInstanceFactory, SingleInstanceFactory>();
        services.AddSingleton<IMutexWrapper, MutexWrapper>();

        services.AddSingleton<IUtilityActorsProvider, UtilityActorsProvider>();
        services.AddSingleton<IKeyGenerator, KeyGenerator>();

        services.AddSingleton<ISecureKeyStoreWrapper, SecureKeyStoreWrapper>();
        services.AddSingleton<IPlistHelper, PlistHelper>();
        // Registered by its concrete type with no interface, so consumers must depend on
        // NextGenPreferencesInitializer itself.
        services.AddSingleton<NextGenPreferencesInitializer>();

        services.AddSingleton<IKeyManager, KeyManager>();
        services.AddSingleton<IProxyCredentialsManager, ProxyCredentialsManager>();

        services.AddSingleton<IHttpClientService, QuaneroPubnubHttpClientService>();
        services.AddSingleton<IPubnub, PubnubWrapper>();
        services.AddSingleton<IPubnubLogger, PubnubLogger>();
        
        services.AddSingleton<IJwksSigningKeyProvider, JwksSigningKeyProvider>();
        services.AddSingleton<IJwtTokenParser, JwtTokenParser>();
        services.AddSingleton<IAuthApiClientFactory, AuthApiClientFactory>();
        services.AddSingleton<ISecureTokenStore, SecureTokenStore>();
        services.AddSingleton<IAuthSessionManager, AuthSessionManager>();
        services.AddSingleton<IAuthHeaderProvider, AuthHeaderProvider>();
        services.AddSingleton<IPkceGenerator, PkceGenerator>();
        services.AddSingleton<IBrowserLauncher, BrowserLauncher>();

        services.AddSingleton<IAuthHookRegistry, AuthHookRegistry>();
        services.AddSingleton<IAuthHookExecutor, AuthHookExecutor>();

        services.AddSingleton<ISignalActionResolver, SignalActionResolverBase>();
        services.AddSingleton<Quanero.SignalActions.Contracts.Interfaces.ISignalActionHandler, 
            ConnectSignalActionHandler>();

        services.AddSingleton<IMigrationStepsRunner, MigrationRunner>();
        services.AddSingleton<IRealmDbSetup, RealmDbSetup>();
        services.AddSingleton<IUnifiedDbSetup, UnifiedDbSetup>();
        services.AddUnifiedRepositories();

        services.AddSingleton<IMonitorStateHelper, MonitorStateHelper>();
        services.AddSingleton<INetworkChangeNotifier, SystemNetworkChangeNotifier>();

        services.AddSingleton<INetworkStatusMonitor, NetworkStatus.Core.NetworkStatus>();

        // Both the dealer client and the router adapter are registered, each paired with its own
        // message factory. Consumers choose between them by interface.
        services.AddSingleton<IZeroMqClient, Quanero.ZeroMqDealer.Core.ZeroMqClientAdapter>();
        services.AddSingleton<IZeroMqRouter, Quanero.ZeroMqRouter.Core.ZeroMqRouterAdapter>();
        services.AddSingleton<IZeroMqMessageFactory, Quanero.ZeroMqDealer.Core.Factories.ZeroMqMessageFactory>();
        services.AddSingleton<IZeroMqRouterMessageFactory, Quanero.ZeroMqRouter.Core.Factories.ZeroMqRouterMessageFactory>();

        services.AddSingleton<Quanero.Shareable.Actors.Factories.IActorMessageFactory, 
            Quanero.Shareable.Wrappers.Factories.ActorMessageFactory>();
        services.AddSingleton<IActionActorWrapper, ActionActorWrapper>();
        services.AddSingleton<IActorDependencyResolver, ActorDependencyResolver>();
        
        services.AddSingleton<IGqlClient, BaseGqlClient>();

        services.AddSingleton<IDownloadInputValidator, DownloadInputValidator>();
        services.AddSingleton<IDownloadUtilities, DownloadUtilities>();
        services.AddSingleton<IAssetDownload, AssetDownload>();
        
        services.AddSingleton<IFontDownloadHelper, FontDownloadHelper>();
        services.AddSingleton<IFontDownloadFlowsHelper, FontDownloadFlowsHelper>();
        services.AddSingleton<IFontDownloadAuditEventHelper, FontDownloadAuditEventHelper>();
        services.AddSingleton<IFontDownloadFlowSourceSinkProvider, FontDownloadFlowSourceSinkProvider>();
        services.AddSingleton<IFontDownloadFlowProvider, FontDownloadFlowProvider>();
        services.AddSingleton<IFontDownloadFlowOrchestrator, FontDownloadFlowOrchestrator>();

        services.AddSingleton<IFontMetadataReconciliationService, FontMetadataReconciliationService>();
        
        
        services.AddSingleton<IFontStorageFlowsHelper, FontStorageFlowHelper>();
        services.AddSingleton<IFontStorageFlowSourceSinkProvider, FontStorageFlowSourceSinkProvider>();
        services.AddSingleton<IFontStorageFlowsProvider, FontStorageFlowProvider>();
        services.AddSingleton<IFontStorageFlowOrchestrator, FontStorageFlowOrchestrator>();

        // Folder-based and OS-based registration methods are registered here for every platform.
        // AddWinServices adds a registry-based method on top of these.
        services.AddSingleton<IFontFolderRegistrationMethod, FontFolderRegistrationMethod>();
        services.AddSingleton<IFontOsRegistrationMethod, FontOsRegistrationMethod>();
        services.AddSingleton<Quanero.IWorkIntegration.Services.Interfaces.IWorkDocumentMetadataCache, WorkDocumentMetadataCache>();

        services.AddSingleton<IFontFlowsHelper, FontFlowsHelper>();
        services.AddSingleton<IFontFlowSourceSinkProvider, FontFlowSourceSinkProvider>();
        services.AddSingleton<IFontCopyService, FontCopyService>();
        services.AddSingleton<IFontFlowProvider, FontFlowProvider>();

        services.AddSingleton<IFontSyncUnsyncAuditEventHelper, FontSyncUnsyncAuditEventHelper>();
        services.AddSingleton<ISyncContext, SyncContext>();

        services.AddSingleton<IFontConflictingFlowProvider, FontConflictingFlowProvider>();
        services.AddSingleton<IFontConflictResolutionEngine, FontConflictResolutionEngine>();
        services.AddSingleton<IFontRegistrationFlowOrchestrator, FontRegistrationFlowOrchestrator>();
        services.AddSingleton<IFontSyncUnsyncFlowOrchestrator, FontSyncUnsyncFlowOrchestrator>();
        
        services.AddSingleton<IPlaceholderResolver, PlaceholderResolver>();
        
        services.AddSingleton<IDocumentMetaDataHelper, DocumentMetaDataHelper>();
        services.AddSingleton<IDocumentFontsOpsHelper, DocumentFontsOpsHelper>();
        services.AddSingleton<IBatchedMetadataFetcher, BatchedMetadataFetcher>();
        services.AddSingleton<IVariableFontDetector, VariableFontDetector>();
        services.AddSingleton<IDiscoverySearchClient, DiscoverySearchClient>();
        services.AddSingleton<IPluginEventsProcessingHelper, PluginEventsProcessingHelper>();
        services.AddSingleton<IProjectFontValidator, ProjectFontValidator>();
        services.AddSingleton<IProjectFontResolver, ProjectFontResolver>();
        services.AddSingleton<IUserAssetAccessService, UserAssetAccessService>();
        services.AddSingleton<IProjectManagementContextProvider, AuthProfileProjectManagementContextProvider>();
        
        services.AddSingleton<IZeroMqMessageValidator, ZeroMqMessageValidator>();
        
        services.AddSingleton<ISystemMetricsProvider, SystemMetricsProvider>();
        services.AddSingleton<ISystemCapabilityEvaluator, SystemCapabilityEvaluator>();
        
        services.AddSingleton<IFontPerformanceService, FontPerformanceService>();
        services.AddSingleton<IFontBudgetDeactivationService, FontBudgetDeactivationService>();

        services.AddSingleton<IPathNormalizer, PathNormalizer>();
        services.AddSingleton<IPathValidator, PathValidator>();
        services.AddSingleton<ISudoInputValidator, SudoInputValidator>();

        services.AddSingleton<IFontCachePathProvider, JsonFontCachePathProvider>();
        
        services.AddSingleton<IErrorMapper, ErrorMapper>();
        
        services.AddSingleton<IGlobExpander, GlobExpander>();


        
        // File system operations
        services.AddSingleton<IFileSystemOperations, FileSystemOperations>();

        // Elevated operations service
        services.AddSingleton<IElevatedOperations, ElevatedOperationsService>();

        // Installed Fonts Service
        services.AddSingleton<Quanero.InstalledFonts.Contracts.Interfaces.IInstalledFontsService, 
            Quanero.InstalledFonts.InstalledFontsService>();

        // Other Helper Services        
        services.AddSingleton<IAllowedPathsValidator, AllowedPathsValidator>();
        // Registered by concrete type like NextGenPreferencesInitializer, so it is resolved as
        // PluginPathResolver and not through an interface.
        services.AddSingleton<PluginPathResolver>();
        services.AddSingleton<IInstallationInfo, InstallationInfo>();

        // Platform-specific services (non-cross-platform services go here)
        AddPlatformSpecificServices(services, systemInfo.Platform);

        // The platform block has been appended by this point. The returned collection already
        // holds the Windows or macOS implementations, or neither for any other Platform value.
        return services;
    }

    /// <summary>
    /// Adds the analytics service and one analytics provider, then returns the same collection to
    /// continue the chain in AddConnectBSServices.
    /// </summary>
    private static IServiceCollection AddAnalyticsServices(this IServiceCollection services)
    {
        services.AddAnalyticsService();
        services.AddAdobeAnalyticsProvider("Analytics:Adobe");

        return services;
    }

    /// <summary>
    /// Dispatches on the Platform value of the systemInfo registered earlier. Only Windows and
    /// MacOs add anything. Any other value falls through the switch with no default, leaving
    /// interfaces such as IProcessHelper, IVaultHelper and ICommandBuilder unregistered, so a
    /// consumer of them fails when the provider tries to resolve it.
    /// </summary>
    private static void AddPlatformSpecificServices(IServiceCollection services, Platform platform)
    {
        switch (platform)
        {
            case Platform.Windows:
                AddWinServices(services);
                break;
            case Platform.MacOs:
                AddMacServices(services);
                break;
        }
    }

    /// <summary>
    /// The attribute marks the method as macOS-only for the platform compatibility analyzer, which
    /// then accepts references to macOS-only types inside it. At run time, only the switch in
    /// AddPlatformSpecificServices keeps it from running elsewhere.
    /// </summary>
    [SupportedOSPlatform("MacOs")]
    private static void AddMacServices(IServiceCollection services)
    {
        services.AddSingleton<IApplicationPathHelper, ApplicationPathHelperMac>();
        services.AddSingleton<IProcessHelper, ProcessHelperMac>();
        services.AddSingleton<ISocketOptionsProvider, SocketOptionsProviderMac>();
        services.AddSingleton<ISysUserInfo, SysUserInfoMac>();
        // ILaunchdServiceManager has no Windows counterpart in AddWinServices. Code that needs it
        // can resolve it only on macOS.
        services.AddSingleton<ILaunchdServiceManager, LaunchdServiceManager>();

        services.AddSingleton<IVaultHelper, VaultHelperMac>();
        services.AddSingleton<IKeyValueVault, KeyValueVaultMac>();

        services.AddSingleton<IFontRegistrationHelper, FontRegistrationHelperMac>();
        services.AddSingleton<IFontCleanupHelper, FontCleanupHelperMac>();

        services.AddSingleton<IInstalledFontsServiceHelper, MacInstalledFontsServiceHelper>();

        // Platform-specific services for SystemIOBridge
        services.AddSingleton<IProtectedPathsValidator, MacProtectedPathsValidator>();
        services.AddSingleton<ICommandBuilder, MacCommandBuilder>();
        services.AddSingleton<ISudoPromptExecutor, MacExecutor>();
       
        // iWork integration services
        services.AddSingleton<IWorkDocumentDetector, MacIWorkDocumentDetector>();
        services.AddSingleton<Quanero.IWorkIntegration.Services.Interfaces.IDocumentIdentifierExtractor, 
            MacDocumentIdentifierExtractor>();

    }

    /// <summary>
    /// Registers Windows implementations of the platform interfaces AddMacServices covers, apart
    /// from ILaunchdServiceManager. It also adds five Windows-only ones: registry, task scheduler,
    /// registry font registration, native file service and system events. The attribute plays the
    /// same analyzer role as on the macOS method.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    private static void AddWinServices(IServiceCollection services)
    {
        services.AddSingleton<IApplicationPathHelper, ApplicationPathHelperWin>();
        services.AddSingleton<IProcessHelper, ProcessHelperWin>();
        services.AddSingleton<ISocketOptionsProvider, SocketOptionsProviderWin>();
        services.AddSingleton<ISysUserInfo, SysUserInfoWin>();
        services.AddSingleton<IRegistryService, RegistryService>();
        services.AddSingleton<ITaskSchedulerService, TaskSchedulerService>();
        services.AddSingleton<IFontCleanupHelper, FontCleanupHelperWin>();

        // This registry-based method sits alongside the folder and OS registration methods
        // registered for every platform in AddBusinessServices.
        services.AddSingleton<IFontRegistryRegistrationMethod, FontRegistryRegistrationMethod>();

        services.AddSingleton<IVaultHelper, VaultHelperWin>();
        services.AddSingleton<IKeyValueVault, KeyValueVaultWin>();

        services.AddSingleton<IFontRegistrationHelper, FontRegistrationHelperWin>();

        services.AddSingleton<IInstalledFontsServiceHelper, WindowsInstalledFontsServiceHelper>();

        // Platform-specific services for SystemIOBridge
        services.AddSingleton<IProtectedPathsValidator, WindowsProtectedPathsValidator>();
        services.AddSingleton<ICommandBuilder, WindowsCommandBuilder>();
        services.AddSingleton<ISudoPromptExecutor, WindowsExecutor>();
        
        // IWindowsNativeFileService and ISystemEvents exist only in this block. Any consumer of
        // them can be resolved only when the Platform value is Windows.
        services.AddSingleton<IWindowsNativeFileService, WindowsNativeFileService>();
        services.AddSingleton<ISystemEvents, SystemEventsWin>();
        
        // iWork integration services — NoOp on Windows (Pages/Numbers/Keynote not available)
        services.AddSingleton<IWorkDocumentDetector, NoOpIWorkDocumentDetector>();
        // Both document interfaces get no-op implementations here. Code that depends on
        // IWorkDocumentDetector or IDocumentIdentifierExtractor therefore resolves on both
        // platforms without its own platform check.
        services.AddSingleton<Quanero.IWorkIntegration.Services.Interfaces.IDocumentIdentifierExtractor, 
            NoOpDocumentIdentifierExtractor>();
    }
}
