using System.IO.Abstractions;
using System.Net;
using System.Net.Http;
using Akka.DependencyInjection;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Vallania.HLS;
using Vallania.HLS.Helper.Factory;
using Quanero.GrpcServer;
using Quanero.GrpcServer.Interface;
using Quanero.GrpcServer.WebBuilderWrapper;
using ObleZo.HLS.Abstract;
using ObleZo.HLS.Concrete;
using Quanero.IpcClient;
using Quanero.Plugin.Core;
using Quanero.Plugin.Core.Interface;
using ObleZo.Utilities;
using ObleZo.Utilities.Abstract;
using ObleZo.Utilities.ApplicationLauncher;
using ObleZo.Utilities.Memento;
using ObleZo.Utilities.Repository;
using QuaneroSharable = Quanero.Sharable;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.Concrete;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.Helper.FileManager;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Logger;
using Quanero.Sharable.Common.RegistryHelper;
using Quanero.Sharable.ConfigHelper;
using Quanero.Sharable.DebounceAndSkewHandler;
using Quanero.Sharable.GrpcConfig;
using Quanero.Sharable.NamedPipeOptions;
using Quanero.Database.Repository;
using Quanero.Sharable.SocketOptions;
using Serilog;
using PubnubApi;
using QuaneroSharableCommon = Quanero.Sharable.Common;
using Quanero.Pubnub;
using Quanero.Pubnub.Interface;

/// <summary>
/// entry point
/// </summary>
internal class Program
{
    /// <summary>
    /// Builds every dependency by hand before the host exists, so that configuration and logging
    /// are ready before the host starts. Any failure here ends the process with exit code -1.
    /// </summary>
    private static async Task Main(string[] args)
    {
        try
        {
            // The handler logs through the static Log.Logger and then exits with -1. Errors raised
            // before Log.Logger is assigned further down are written to the default logger.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);

            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("en-US");

            // Forces en-US for the current thread. The two Default* assignments below carry it to
            // thread-pool and actor threads created later, so number and date formatting does not
            // follow the OS locale.
            System.Globalization.CultureInfo.CurrentCulture = customCulture;
            System.Globalization.CultureInfo.CurrentUICulture = customCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = customCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = customCulture;

            var commonUtility = new CommonUtility();
            commonUtility.InitializeDirectoryAndWatcher();
            var configHelper = new ConfigHelper(() => new ConfigurationBuilder());
            var userInfo = new Quanero.Sharable.Common.Concrete.UserInfo();
            var fileSystem = new FileSystem();
            // Receives only the arguments starting with "--".
            var hlsContextProvider = new HLSContextProvider(GetArgsLogLevel(args));
            var systemInfo = new Quanero.Sharable.SystemInfo();
            var buildInfo = new QuaneroSharableCommon.Concrete.BuildInfo();
            var versionHelper = new ObleZo.Utilities.VersionHelper.Factory(systemInfo, buildInfo).Create();
            var processHelper = new Quanero.Sharable.Common.Concrete.QuaneroProcessHelperFactory(systemInfo).Create();
            var pListHelper = new ObleZo.Utilities.PListHelper(fileSystem, processHelper);
            var quaneroPListHelper = new Quanero.Sharable.Common.Concrete.PListHelper(fileSystem);
            var registryService = new RegistryService();
            var quaneroUserSettingsManager = new QuaneroSharable.SettingsManager.SettingsManagerFactory(systemInfo, quaneroPListHelper, buildInfo, registryService).CreateUserSettingsManager();
            var quaneroSystemSettingsManager = new QuaneroSharable.SettingsManager.SettingsManagerFactory(systemInfo, quaneroPListHelper, buildInfo, registryService).CreateSystemSettingsManager();

            var pathHelperFactory = new ObleZo.HLS.PathHelper.Factory(systemInfo, buildInfo,
                                hlsContextProvider, quaneroUserSettingsManager);
            var quaneroPathHelper = pathHelperFactory.CreateQuaneroInstance() as Quanero.Sharable.Common.Interface.IPathHelper;
            var pathHelper = pathHelperFactory.CreateInstance();
            var installationIdProvider = new Quanero.Sharable.Common.Concrete.UserInstallationIdProvider(quaneroUserSettingsManager);
            // This single configuration feeds the logger, the host and the gRPC web host. Both
            // builders clear their own sources and use only this one.
            var config = new Quanero.Sharable.ConfigHelper.ConfigurationFactory(quaneroPathHelper!, systemInfo, buildInfo, configHelper, fileSystem).GetConfig("ObleZo.HLS");
            var logger = new QuaneroLoggerFactory(config, buildInfo, systemInfo, installationIdProvider, userInfo)
                                            .GetLogger();

            var serilogFactory = LoggerFactory.Create(builder => builder.AddSerilog(logger));
            var hashCalaculator = new HashCalculator();
            var careTakerManager = new CareTakerManager();
            // The gRPC server runs its own web host, which gets the same configuration and Serilog
            // setup as the main host.
            var webHostBuilderWrapper = new WebHostBuilderWrapper(CreateWebHostBuilderForGrpcServer(config));
            var sysUserInfo = new SysUserInfoFactory(systemInfo, processHelper).Create();
            var socketOptions = new SocketOptions(buildInfo, systemInfo, sysUserInfo);
            var namedPipeOptions = new NamedPipeOptions(sysUserInfo);
            var grpcConnectionOptionsProvider = new GrpcConnectionOptionsProvider(systemInfo, socketOptions, namedPipeOptions);
            IGrpcConnectionOptions grpcServerOptions = grpcConnectionOptionsProvider.GetHlsOptions();
            IGrpcServerHelper grpcServerHelper = new GrpcServerHelper(fileSystem);
            var grpcServer = new GrpcServer(grpcServerOptions, webHostBuilderWrapper, grpcServerHelper);
            var channelFactory = new GrpcChannelFactory();
            var applicationComponentProvider = new ApplicationComponentProviderFactory(buildInfo, quaneroPListHelper).Create(systemInfo.Platform);

            var dbConfigFactory = new RealmDbConfigurationFactory(fileSystem, pathHelper);
            var versionDbConfig = dbConfigFactory.GetVersionDbConfig();
            var installedReportRepository = new InstalledVersionRepository(versionDbConfig);
            var pluginConfigVersionDbConfig = dbConfigFactory.GetPluginVersionDbConfig();
            var pluginConfigVersionRepository = new PluginConfigVersionRepository(pluginConfigVersionDbConfig);

            var auditDbConfig = dbConfigFactory.GetAuditDbConfig();
            var auditRepository = new AuditRepository(auditDbConfig);
            // One CRUD database configuration is shared by the user, authentication, token, assets
            // and installed-font repositories.
            var crudDbConfig = dbConfigFactory.GetCrudDbConfig();
            var userRepository = new UserRepository(crudDbConfig);
            var authenticationRepository = new AuthenticationRepository(crudDbConfig);
            var tokenRepository = new TokenRepository(crudDbConfig);
            var assetsRepository = new AssetsRepository(crudDbConfig, serilogFactory.CreateLogger<AssetsRepository>());
            var installedFontInfoRepository = new InstalledFontInfoRepository(crudDbConfig);
            var setupDbConfig = dbConfigFactory.GetSetupDbConfig();
            var setupInstallationRepository = new SetupInstallationRepository(setupDbConfig);

            var actorPathHelper = new ActorPathHelper();
            var applicationLauncher = new ApplicationLauncherFactory(systemInfo, processHelper, applicationComponentProvider, pListHelper, versionHelper, fileSystem, sysUserInfo)
                                        .Create();
            var pluginFileSystemHelper = new FileSystemHelper(processHelper, fileSystem);
            IArchiveDecompressor archiveOperations = new ArchiveDecompressor();
            var hlsConfigManager = new AppConfigManager(config);
            var pluginConfig = new PluginConfig(applicationComponentProvider, archiveOperations, config, logger, fileSystem, registryService, systemInfo, pluginConfigVersionRepository);
            var pluginManager = new PluginManager(processHelper, fileSystem, pluginFileSystemHelper, archiveOperations,
                                                quaneroUserSettingsManager, pluginConfig, sysUserInfo, logger);
            var cryptoConfig = hlsConfigManager.GetCryptoConfigurationOption();
            // The AES key and IV come from configuration, not from code.
            var cryptoHelper = new CryptoHelper(cryptoConfig.AesKey, cryptoConfig.AesIv);
            var applicationConfigOptions = hlsConfigManager.GetApplicationConfigOptions();
            var fileManager = new FileManagerFactory(logger, fileSystem, quaneroPathHelper!, systemInfo, buildInfo).Create();
            string appVersion = buildInfo.Version;
            string locale = hlsConfigManager.GetLocaleConfig();
            var debounceAndSkewHandler = new DebounceAndSkewHandler(logger, 2000, 10, 2000);

            // Each header maps to a set of values, and every set here holds exactly one. The
            // user-agent has the form "mda/{version} ({platform} {osVersion}; {cpuArch})", and
            // x-os-platform is the lower-cased platform enum name.
            IDictionary<string, ISet<string>> defaultHeaders = new Dictionary<string, ISet<string>>()
            {
                {"x-dt-app-version", new HashSet<string>() { appVersion }},
                {
                    "user-agent",
                                                new HashSet<string>() { $"mda/{appVersion} ({systemInfo.Platform} {systemInfo.OsVersion}; {systemInfo.CpuArchitecture})" }},
                {"x-machine-id", new HashSet<string>() { systemInfo.MachineId }},
                {
                    "x-unauthorized-redirect",
                    new HashSet<string>() { "false" }},
                {
                    "X-Request-Source",
                                                    new HashSet<string>() { "MAS_DESKTOP_APP" }},
                {"x-unique-id", new HashSet<string>() { installationIdProvider.UserInstallationId }},
                {"x-os-platform", new HashSet<string>() { systemInfo.Platform.ToString().ToLower() }},
                {"x-os-version", new HashSet<string>() { systemInfo.OsVersion }},
                {"Accept-Language", new HashSet<string>() { locale }}
            };
            var httpHeadersRegistry = new HttpHeadersRegistry(defaultHeaders);
            var syncSetting = new SyncSetting();

            // Must be assigned before the host is built, because the parameterless AddSerilog()
            // calls below log through this static logger.
            Log.Logger = logger;
            //Persisting the user machine id for future debugging purpose and helping HLS team to identify the user in future                        
            try
            {
                // A failure to persist the machine id is only logged; startup continues.
                quaneroUserSettingsManager.Set(new Dictionary<string, string>
                {
                    {
                        "MachineId", systemInfo.MachineId
                    }
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while persisting machine id for debugging purposes");
            }
            var host = Host.CreateDefaultBuilder(args)
            .ConfigureLogging(logBuilder =>
            {
                // Removes the default providers so all host logging goes through Serilog only.
                logBuilder.ClearProviders();
                logBuilder.AddSerilog();
            })
             .ConfigureAppConfiguration((hostContext, configBuilder) =>
             {
                 // Drops the default sources such as appsettings, environment variables and
                 // command line. The args passed to CreateDefaultBuilder therefore do not reach
                 // configuration.
                 configBuilder.Sources.Clear();
                 configBuilder.AddConfiguration(config);
             })
             .ConfigureServices(services =>
             {
                 services.AddSingleton(grpcServer);
                 services.AddSingleton(grpcConnectionOptionsProvider);
                 services.AddSingleton(grpcServerOptions);
                 services.AddSingleton(channelFactory);
                 services.AddSingleton(versionHelper);
                 services.AddSingleton(applicationLauncher);
                 services.AddSingleton(applicationComponentProvider);
                 services.AddSingleton(auditRepository);
                 services.AddSingleton(tokenRepository);
                 services.AddSingleton(authenticationRepository);
                 services.AddSingleton(userRepository);
                 services.AddSingleton(assetsRepository);
                 services.AddSingleton(setupInstallationRepository);
                 services.AddSingleton(installedFontInfoRepository);
                 services.AddSingleton(actorPathHelper);
                 services.AddSingleton(installedReportRepository);
                 services.AddSingleton(pluginConfigVersionRepository);
                 services.AddSingleton(hlsContextProvider);
                 services.AddSingleton(pathHelper);
                 services.AddSingleton(systemInfo);
                 services.AddSingleton(buildInfo);
                 services.AddSingleton(fileSystem);
                 services.AddSingleton(dbConfigFactory);
                 services.AddSingleton(hashCalaculator);
                 services.AddSingleton(careTakerManager);
                 services.AddSingleton(processHelper);
                 services.AddSingleton(pListHelper);
                 services.AddSingleton(debounceAndSkewHandler);
                 services.AddSingleton(hlsConfigManager);
                 services.AddSingleton(cryptoHelper);
                 services.AddSingleton(sysUserInfo);
                 services.AddSingleton(quaneroSystemSettingsManager);
                 services.AddSingleton(quaneroUserSettingsManager);
                 services.AddSingleton(installationIdProvider);
                 services.AddSingleton(pluginManager);
                 services.AddSingleton(pluginConfig);
                 services.AddSingleton(httpHeadersRegistry);
                 services.AddSingleton(applicationConfigOptions);
                 services.AddSingleton(fileManager);
                 services.AddSingleton(registryService);
                 services.AddSingleton(pluginFileSystemHelper);
                 services.AddSingleton<Quanero.Sync.Interface.ISyncSetting>(syncSetting);
                 // Created lazily on first resolve. The user id is an MD5 of the machine id, so it
                 // stays the same on a given machine. IPubnubLog, ICommonUtility and ILogger must
                 // be resolvable at that point.
                 services.AddSingleton<IPubnubHelper>((serviceProvider) =>
                    {
                        var pubnubConfig = hlsConfigManager.GetPubnubConfigurationOption();
                        var configObj = new QuaneroSharableCommon.DataModal.PubnubConfigutation
                        (
                         pubnubConfig.SubscribeKey,
                         $"MOSAIC_DT_APP_{DataEncodingHelper.ComputeMD5Hash(systemInfo.MachineId)}",
                         pubnubConfig.Origin
                        );

                        var pubNubLog = serviceProvider.GetRequiredService<IPubnubLog>();
                        var commonUtilityInstance = serviceProvider.GetRequiredService<ICommonUtility>();
                        var pubNubHelperLogger = serviceProvider.GetRequiredService<ILogger<PubnubHelper>>();
                        return new PubnubHelper(configObj, commonUtilityInstance, pubNubLog, pubNubHelperLogger);
                    });
                 // The base address is the application base URL combined with the GraphQL
                 // endpoint, as built by GetApplicationBaseUrl.
                 services.AddHttpClient<ICommonUtility, CommonUtility>((serviceProvider, client) =>
                     {
                         client.BaseAddress = GetApplicationBaseUrl(applicationConfigOptions);
                         // Removing the header before adding it leaves exactly one user-agent
                         // value. First() throws if the registry has no user-agent entry.
                         client.DefaultRequestHeaders.Remove("user-agent");
                         var httpHeadersRegistry = serviceProvider.GetRequiredService<IHttpHeadersRegistry>();
                         var userAgentHeaderValue = httpHeadersRegistry
                                                              .GetHeaders()["user-agent"].First();
                         client.DefaultRequestHeaders.Add("user-agent", userAgentHeaderValue);
                     })
                     .ConfigurePrimaryHttpMessageHandler(
                         serviceProvider => CreatePrimaryHttpMessageHandler(serviceProvider));
                 // Read once at registration. Heap.Url and Adobe.RequestUrl must be absolute URIs,
                 // or new Uri throws when a client is created.
                 var analyticsConfig = hlsConfigManager.GetAnalyticsConfigOptions();
                 services.AddHttpClient<IAssetsHelper>(client =>
                {
                    client.BaseAddress = new Uri(analyticsConfig.Heap.Url);
                })
                    .ConfigurePrimaryHttpMessageHandler(serviceProvider => CreatePrimaryHttpMessageHandler(serviceProvider));
                 services.AddHttpClient(Quanero.Sharable.Common.Constants.HttpClientType.ADOBE_ANALYTIC_CLIENT, client =>
                 {
                     client.BaseAddress = new Uri(analyticsConfig.Adobe.RequestUrl);
                 }).ConfigurePrimaryHttpMessageHandler(serviceProvider => CreatePrimaryHttpMessageHandler(serviceProvider));
                 // The lambda parameter is the HttpClient being configured. Configuration is
                 // re-read on every client creation. When it is null, the client keeps no base
                 // address and the default timeout.
                 services.AddHttpClient(Quanero.Sharable.Common.Constants.HttpClientType.HEAP_ANALYTIC_CLIENT, (httpClient) =>
                     {
                         var analyticsConfig = hlsConfigManager.GetAnalyticsConfigOptions();
                         if (analyticsConfig is null)
                         {
                             return;
                         }
                         httpClient.BaseAddress = new Uri(analyticsConfig.Heap.Url);
                         // Caps analytics requests at 15 seconds instead of the 100-second
                         // HttpClient default.
                         httpClient.Timeout = TimeSpan.FromSeconds(15);

                     }).ConfigurePrimaryHttpMessageHandler(serviceProvider => CreatePrimaryHttpMessageHandler(serviceProvider));
                 services.AddHttpClient(Quanero.Sharable.Common.Constants.HttpClientType.DEFAULT, client =>
                     {
                         client.BaseAddress = new Uri(applicationConfigOptions.BaseUrl);
                     }).ConfigurePrimaryHttpMessageHandler(serviceProvider => CreatePrimaryHttpMessageHandler(serviceProvider));
                 // The GraphQL client posts to the application base URL combined with the GraphQL
                 // endpoint, with the registry's headers (the session cookie once signed in) read
                 // anew for each client the factory hands out.
                 services.AddHttpClient(Quanero.Strawberry.GraphClient.GraphStrawberryClient.ClientName, (serviceProvider, client) =>
                     {
                         client.BaseAddress = GetApplicationBaseUrl(applicationConfigOptions);
                         foreach (var header in serviceProvider.GetRequiredService<IHttpHeadersRegistry>().GetHeaders())
                         {
                             client.DefaultRequestHeaders.TryAddWithoutValidation(header.Key, header.Value);
                         }
                     }).ConfigurePrimaryHttpMessageHandler(serviceProvider => CreatePrimaryHttpMessageHandler(serviceProvider));
                 services.AddGraphStrawberryClient();
                 services.AddSingleton<Quanero.GraphQlClient.Helper.IStrawberryShakeToQuaneroMapper, Quanero.GraphQlClient.Helper.StrawberryShakeToQuaneroMapper>();
                 services.AddSingleton<Quanero.GraphQlClient.Interface.IGqlClient, Quanero.GraphQlClient.GqlClient>();

                 // Scans the assembly containing MappingProfile for AutoMapper profiles.
                 services.AddAutoMapper(typeof(MappingProfile));
                 services.AddSingleton<IBuildInfo>(buildInfo);
                 // This registration comes after the typed-client registration of ICommonUtility.
                 // A direct GetRequiredService<ICommonUtility> resolves the last registration,
                 // which is this factory.
                 services.AddSingleton<ICommonUtility>(provider =>
                    {
                        var logger = provider.GetRequiredService<ILogger<CommonUtility>>();
                        var httpClient = provider.GetRequiredService<IHttpClientFactory>();
                        var appConfigManager = provider.GetRequiredService<IAppConfigManager>();
                        return new CommonUtility(logger, httpClient, appConfigManager);
                    });

                 // Registered after the IAssetsHelper typed client, so direct resolution of
                 // IAssetsHelper returns the factory-created instance.
                 services.AddSingleton<IAssetsHelper>(sp =>
                 {
                     var factoryDependency = sp.GetRequiredService<IAssetsHelperFactory>();
                     return factoryDependency.Create();
                 });
                 // The objects built by hand above are registered under their own classes; the
                 // actors ask for them by the interfaces they implement.
                 foreach (var descriptor in services.Where(d => d.ImplementationInstance != null).ToList())
                 {
                     foreach (var contract in descriptor.ImplementationInstance!.GetType().GetInterfaces()
                                  .Where(i => i.Namespace != null && (i.Namespace.StartsWith("Quanero") || i.Namespace.StartsWith("ObleZo") || i.Namespace.StartsWith("System.IO.Abstractions"))))
                     {
                         services.TryAdd(ServiceDescriptor.Singleton(contract, descriptor.ImplementationInstance));
                     }
                 }
                 services.AddSingleton<Quanero.IpcClient.Interface.IIpcClientFactory, IpcClientFactory>();
                 services.AddSingleton<Quanero.HttpClient.Interface.IHttpClient, Quanero.RestClient.Actor.HttpClientWrapper>();
                 services.AddSingleton<IUserInfo>(userInfo);
                 services.AddSingleton<Quanero.IpcClient.Interface.IMFEPClient, MFEPClient>();
                 services.AddSingleton<IServiceProcessHelper, ServiceProcessHelper>();
                 services.AddSingleton<IJsonParser, Quanero.Sharable.WrapperImplementations.JsonParser>();
                 services.AddSingleton<IAssetsHelperFactory, AssetsHelperFactory>();
                 services.AddSingleton<Quanero.Sharable.WrapperInterfaces.ITaskWrapper, Quanero.Sharable.WrapperImplementations.TaskWrapper>();
                 services.AddSingleton<Quanero.Shareable.Contracts.Interfaces.IEnvironmentWrapper, Quanero.Shareable.Wrappers.EnvironmentWrapper>();
                 services.AddSingleton<ISystemProcess, SystemProcess>();
                 services.AddSingleton<Quanero.Sharable.Common.DataModal.Analytics.Adobe.IAdobeAnalyticsHelper, Quanero.Sharable.Common.DataModal.Analytics.Adobe.AdobeAnalyticsHelper>();
                 services.AddSingleton<Quanero.Sync.Interface.IOsToDbConsistencyHelperFactory, Quanero.Sync.Helper.OsToDbConsistency.OsToDbConsistencyHelperFactory>();
                 services.AddSingleton<Quanero.Sync.Helper.ISyncUnsyncAkkaStreamHelper, Quanero.Sync.Helper.SyncUnsyncAkkaStreamHelper>();
                 services.AddSingleton<Quanero.Sync.Helper.IFontActivationDeactivationHelper, Quanero.Sync.Helper.FontActivationDeactivationHelper>();
                 services.AddSingleton<IFontRegistryHelper, FontRegistryHelper>();
                 services.AddSingleton<Quanero.Sync.Interface.IFontDownloadPathHelper, Quanero.Sync.Helper.FontDownloadPathHelper>();
                 services.AddSingleton<Quanero.Shareable.Contracts.Interfaces.IFileSystemHelper, Quanero.Shareable.Core.FileSystemHelper>();
                 services.AddSingleton<Quanero.Sync.Helper.FontRegistrationProcess.IFontRegistrationProcessFactory, Quanero.Sync.Helper.FontRegistrationProcess.FontRegistrationProcessFactory>();
                 services.AddSingleton<IServiceRestartHelperFactory, ServiceRestartHelperFactory>();
                 services.AddSingleton<Quanero.Shareable.Contracts.Interfaces.IContentDispositionParser, Quanero.Shareable.Core.ContentDispositionParser>();
                 services.AddSingleton<IPubnubLog, PubnubLog>();
                 services.AddSingleton<Quanero.AnalyticsHttpClient.Interface.IAnalyticsClient, Quanero.AnalyticsHttpClient.AnalyticsClient>();
                 services.AddSingleton<Quanero.Download.Interface.IAssetDownload, Quanero.Download.AssetDownload>();
                 services.AddSingleton(fileSystem.Path);
                 services.AddSingleton<Quanero.Sharable.WrapperInterfaces.IStreamWrapper, Quanero.Sharable.WrapperImplementations.StreamWrapper>();
                 services.AddSingleton<Quanero.Sharable.WrapperInterfaces.ICryptoHashWrapperFactory, Quanero.Sharable.WrapperImplementations.CryptoHashWrapperFactory>();
                 services.AddHttpClient<Quanero.NetworkStatus.Interface.IUrlReachable, Quanero.NetworkStatus.UrlReachable>();
                 services.AddSingleton<Quanero.NetworkStatus.Interface.INetworkStatus, Quanero.NetworkStatus.NetworkStatus>();
                 services.AddSingleton<Quanero.Sharable.Commmon.Interface.IPerformanceLogHelper>(new PerformanceLogHelper(logger));
                 services.AddSingleton<Quanero.Sharable.WrapperInterfaces.IActionActorWrapper, Quanero.Sharable.WrapperImplementations.ActionActorWrapper>();
                 // Registers the actor registry before the hosted actors that use it.
                 services.AddActorRegistry(actorPathHelper);
                 // The actor system is the one hosted service: the mode's entry actor (InitActor)
                 // creates the pubnub, gRPC, network, GraphQL, file, download, rest, database,
                 // analytics and font IO supervisors itself.
                 services.AddHostedService<HLSActorSystem>();
             })
            .Build();
            // Blocks until the host shuts down.
            await host.RunAsync();
        }
        catch (Exception ex)
        {
            Console.WriteLine("Exception While Initializing Host Builder " + ex.Message);
            Log.Error(ex, "Unexpected Error occurred while running service");
            // Flushed here because Environment.Exit ends the process without running the finally
            // block below.
            await Log.CloseAndFlushAsync();
            Environment.Exit(-1);
        }
        finally
        {
            await Log.CloseAndFlushAsync();
        }
    }

    /// <summary>
    /// Unhandled Exception Handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    internal static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
    {
        Log.Error(e.ExceptionObject as Exception, "Unhandled Exception occurred");
        Environment.Exit(-1);
    }

    /// <summary>
    /// Keeps every argument starting with "--" and drops all others. For example, ["--debug", "-v",
    /// "x"] gives ["--debug"], and an empty array gives an empty list.
    /// </summary>
    internal static IList<string> GetArgsLogLevel(string[] args) =>
     args.Where(arg => arg.StartsWith("--")).ToList();

    internal static IWebHostBuilder CreateWebHostBuilderForGrpcServer(IConfiguration config)
    {
        var webHostBuilder = new WebHostBuilder()
          .ConfigureAppConfiguration((configBuilder) =>
          {
              configBuilder.Sources.Clear();
              configBuilder.AddConfiguration(config);
          })
          .ConfigureLogging(loggingBuilder =>
          {
              loggingBuilder.ClearProviders();
              loggingBuilder.AddSerilog();
          });
        return webHostBuilder;
    }

    /// <summary>
    /// Relative resolution depends on the trailing slash. A base path ending in "/api/" with
    /// endpoint "graphql" resolves to "/api/graphql". Without the slash, "/api" is replaced and the
    /// result is "/graphql". An endpoint that starts with "/" resets to the root. A BaseUrl that is
    /// not absolute throws UriFormatException.
    /// </summary>
    internal static Uri GetApplicationBaseUrl(Quanero.Sharable.Common.DataModal.Configurations.Application.ApplicationConfigOptions config)
    {
        var baseUrl = new Uri(config.BaseUrl);
        var graphApiEndpoint = new Uri(config.GraphApiEndPoint, UriKind.Relative);
        return new Uri(baseUrl, graphApiEndpoint);
    }

    /// <summary>
    /// Called whenever the client factory builds a new primary handler. The saved proxy file is
    /// therefore re-read on each handler rebuild, not only at startup.
    /// </summary>
    internal static HttpMessageHandler CreatePrimaryHttpMessageHandler(IServiceProvider serviceProvider)
    {
        var utility = serviceProvider.GetRequiredService<ICommonUtility>();
        var configManager = serviceProvider.GetRequiredService<IAppConfigManager>();
        var defaultHttpMessageHandler = new HttpClientHandler()
        {
            MaxConnectionsPerServer = configManager.GetNetworkConfigurationOptions().MaxConnections
        };

        //Get Proxy store path,
        var proxyPath = utility.ProxyFilePath();
        //Get Proxy object
        var proxyObj = utility.ReadCredentialsFromFile(proxyPath);

        //Validate Proxy url
        var proxyStatus = utility.ValidateProxyObject(proxyObj);
        // The proxy object is dereferenced only after validation passes. Otherwise Proxy stays
        // null and HttpClientHandler falls back to the system default proxy.
        if (proxyStatus)
        {
            //Add Proxy to HTTP Client

            var webProxy = new WebProxy(proxyObj.Url)
            {
                Credentials = new NetworkCredential(proxyObj.Username, proxyObj.Password)
            };

            defaultHttpMessageHandler.Proxy = webProxy;
            defaultHttpMessageHandler.UseProxy = true;

        }
        return defaultHttpMessageHandler;
    }

}
