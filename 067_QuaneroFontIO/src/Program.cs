/*
 * Entry point that wires the process by hand. The constructor creates every dependency in
 * dependency order. Main fixes the culture to en-US, builds the Program and installs its logger as
 * Serilog's static Log.Logger. In uninstaller mode it deregisters fonts and exits with a status
 * code. Otherwise it builds a generic host that registers the pre-built instances as singletons
 * and runs FontIOService until shutdown.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Quanero.FontIO.Concrete;
using Quanero.FontIO.Core.FontHelper;
using Quanero.FontIO.Core.FontManager;
using Quanero.FontIO.Core.Interface;
using Quanero.FontIO.Enums;
using Quanero.FontIO.Interface;
using Quanero.FontIO.PathHelper;
using Quanero.GrpcServer;
using Quanero.GrpcServer.Interface;
using Quanero.GrpcServer.WebBuilderWrapper;
using Quanero.IpcClient;
using Quanero.IpcClient.Interface;
using Quanero.Sharable.Common.Concrete;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Logger;
using Quanero.Sharable.Common.RegistryHelper;
using Quanero.Sharable.ConfigHelper;
using Quanero.Sharable.GrpcConfig;
using Quanero.Sharable.NamedPipeOptions;
using Quanero.Sharable.SettingsManager;
using Quanero.Sharable.SocketOptions;
using Quanero.Sharable.WrapperInterfaces;
using Quanero.Sharable.WrapperImplementations;
using Serilog;
using System;
using System.Globalization;
using System.IO.Abstractions;
namespace Quanero.FontIO
{
    public class Program
    {
        private readonly ISystemInfo quaneroSystemInfo;
        private readonly IBuildInfo quaneroBuildInfo;
        private readonly IPListHelper quaneroPListHelper;
        private readonly Microsoft.Extensions.Configuration.IConfiguration config;
        private readonly IPathHelper pathHelper;
        private readonly IFontIOPathHelper fontIOPathHelper;
        private readonly IUserSettingsManager quaneroUserSettingsManager;
        private readonly IUserInstallationIdProvider installationIdProvider;
        private readonly Serilog.ILogger logger;
        private readonly IFileSystem fileSystem;
        private readonly IFontManager fontManager;
        private readonly IFontFormatHelper fontFormatHelper;
        private readonly IWebHostBuilderWrapper webHostBuilderWrapper;
        private readonly ISocketOptions socketOptions;
        private readonly INamedPipeOptions namedPipeOptions;
        private readonly IGrpcConnectionOptionsProvider grpcConnectionOptionsProvider;
        private readonly IGrpcConnectionOptions grpcServerOptions;
        private readonly IGrpcServer grpcServer;
        private readonly IGrpcChannelFactory grpcChannelFactory;
        private readonly IHashCalculator hashCalculator;
        private readonly IFontIOPathHelperFactory pathHelperFactory;
        private readonly IFontManagerFactory fontManagerFactory;
        private readonly IFontIOContextProvider fontIOContextProvider;
        private readonly IAppConfigManager appConfigManager;
        private readonly IConfigHelper configHelper;
        private readonly IRegistryService registryService;
        private readonly IFontRegistryHelper fontRegistryHelper;
        private readonly IGrpcServerHelper grpcServerHelper;
        private readonly ISysUserInfo sysUserInfo;
        private readonly IQuaneroProcessHelper quaneroProcessHelper;
        private readonly ITaskWrapper taskWrapper;

        /// <summary>
        /// Each line uses objects created on earlier lines, so moving a line above something it
        /// depends on hands it a null field. For example, config needs pathHelper, and logger needs
        /// both config and installationIdProvider.
        /// </summary>
        public Program(string[] args)
        {
            registryService = new RegistryService();
            configHelper = new ConfigHelper(() => new ConfigurationBuilder());
            quaneroSystemInfo = new Sharable.SystemInfo();
            quaneroBuildInfo = new BuildInfo();
            quaneroProcessHelper = new QuaneroProcessHelperFactory(quaneroSystemInfo).Create();
            pathHelperFactory = new FontIOPathHelperFactory(quaneroSystemInfo, quaneroBuildInfo);
            fileSystem = new FileSystem();
            hashCalculator = new HashCalculator();
            // Each call goes through the same platform switch and returns a separate instance of
            // the same helper class, seen through a different interface.
            pathHelper = pathHelperFactory.CreateQuaneroPathHelperInstance();
            fontIOPathHelper = pathHelperFactory.CreateFontIOPathHelperInstance();
            config = new ConfigurationFactory(pathHelper, quaneroSystemInfo, quaneroBuildInfo, configHelper, fileSystem).GetConfig("Quanero.FontIO");
            quaneroPListHelper = new PListHelper(fileSystem);
            quaneroUserSettingsManager = new SettingsManagerFactory(quaneroSystemInfo, quaneroPListHelper, quaneroBuildInfo, registryService).CreateUserSettingsManager();
            installationIdProvider = new UserInstallationIdProvider(quaneroUserSettingsManager);
            logger = new QuaneroLoggerFactory(config, quaneroBuildInfo, quaneroSystemInfo, installationIdProvider, new UserInfo()).GetLogger();
            // Log.Logger is read here, before Main calls SetupLogger, so StartupHelper keeps
            // whatever static logger is set at this moment. That need not be the logger built on
            // the line above.
            IStartupHelper startupHelper = new StartupHelper(this.fileSystem, this.fontIOPathHelper, Log.Logger);
            // Only arguments starting with "--" reach the mode check; all other arguments are
            // dropped before it.
            fontIOContextProvider = new FontIOContextProvider(startupHelper.GetFilteredCommandLineArgs(args));
            fontFormatHelper = new FontFormatHelper(fileSystem);
            webHostBuilderWrapper = new WebHostBuilderWrapper(CreateWebHostBuilder(config));
            sysUserInfo = new SysUserInfoFactory(quaneroSystemInfo, quaneroProcessHelper).Create();
            socketOptions = new SocketOptions(quaneroBuildInfo, quaneroSystemInfo, sysUserInfo);
            namedPipeOptions = new NamedPipeOptions(sysUserInfo);
            grpcConnectionOptionsProvider = new GrpcConnectionOptionsProvider(quaneroSystemInfo, socketOptions, namedPipeOptions);
            grpcServerOptions = grpcConnectionOptionsProvider.GetFontIOOptions();
            grpcServerHelper = new GrpcServerHelper(fileSystem);
            grpcServer = new GrpcServer.GrpcServer(grpcServerOptions,webHostBuilderWrapper, grpcServerHelper);
            grpcChannelFactory = new GrpcChannelFactory();
            appConfigManager = new AppConfigManager(config);
            fontRegistryHelper = new FontRegistryHelper();
            taskWrapper = new TaskWrapper();
            fontManagerFactory = new FontManagerFactory(hashCalculator, logger, fontRegistryHelper, registryService, quaneroSystemInfo, taskWrapper);
            // The font manager is created eagerly so the uninstaller branch in Main can use it
            // without building the host.
            fontManager = fontManagerFactory.Create();
            // Old core-library logs are pruned on every start, in both modes, with settings bound
            // from the "Logger" configuration section. Errors during pruning are logged inside
            // DeleteOlderLogs rather than thrown.
            startupHelper.DeleteOlderLogs(config.GetSection("Logger").Get<Sharable.Common.DataModal.Configurations.Logger.LogConfigOptions>());

        }

        public static void Main(string[] args)
        {
            try
            {
                // Registered first so that exceptions escaping on any thread, including during
                // construction below, are logged and end the process with exit code -1.
                AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionEventHandler;

                //Set default culture
                var cultureInfo = new CultureInfo("en-US");
                // Setting both the current and the default-thread cultures makes this thread and
                // new threads format, parse and lower-case text by en-US rules, whatever the
                // machine's locale.
                CultureInfo.CurrentCulture = cultureInfo;
                CultureInfo.CurrentUICulture = cultureInfo;
                CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
                CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;

                // The constructor runs before SetupLogger, so an exception thrown during
                // construction is logged by the outer catch through whatever static logger exists
                // then.
                var program = new Program(args);
                program.SetupLogger();

                IHostBuilder hostBuilder;

                if(program.fontIOContextProvider.Mode == ApplicationMode.UNINSTALLER)
                {
                    try
                    {
                        // The returned collection's count is treated as the number of fonts that
                        // failed to deregister. Any count above zero is turned into an exception
                        // so the single catch below maps it to exit code 1.
                        var result = program.fontManager.UninstallAllObleZo();
                        if(result.Count > 0 )
                        {
                            throw new InvalidOperationException($"Failed to deregister fonts count: {result.Count}");
                        }
                        // In uninstaller mode the host is never built: the process exits with 0
                        // when no font failed and with 1 on any failure or exception.
                        Environment.Exit(0);
                    }
                    catch(Exception)
                    {
                        Environment.Exit(1);
                    }
                    return;
                }
                else
                {
                    hostBuilder = program.CreateHostBuilder(args);
                }
                
                // Run blocks until the host shuts down; shutdown calls FontIOService.StopAsync,
                // which terminates the actor system.
                hostBuilder.Build().Run();
            }
            catch (Exception ex)
            {
                // Failures from construction, or from building or running the host, are logged
                // here instead of propagating out of Main.
                Log.Error(ex, "Exception occured while starting host builder service");
            }
            finally
            {
                // Flushes buffered Serilog events so messages logged just before exit are written.
                Log.CloseAndFlush();
            }
        }

        static void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e)
        {
            // If ExceptionObject is not an Exception, the cast gives null and only the message
            // text is logged; the process then ends with -1.
            Log.Error(e.ExceptionObject as Exception, "Unhandled Exception occurred with FontIO");
            Environment.Exit(-1);
        }

        private void SetupLogger()
        {
            // Replaces Serilog's static logger, which serves every Log.* call and the UseSerilog
            // and AddSerilog calls made without a logger argument.
            Log.Logger = logger;
        }

        /// <summary>
        /// Web host for the gRPC server. Its configuration sources are cleared and replaced by the
        /// already-built config, and its logging providers are replaced by Serilog. As a result the
        /// server reads the same settings and writes to the same log as the rest of the process.
        /// </summary>
        private static IWebHostBuilder CreateWebHostBuilder(Microsoft.Extensions.Configuration.IConfiguration config) =>
            new WebHostBuilder()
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

        private IHostBuilder CreateHostBuilder(string[] args)
        {
            Log.Information("Starting FontIO in Environment {1} with version {2}", quaneroBuildInfo.Environment, quaneroBuildInfo.Version);
            // CreateDefaultBuilder adds its default sources first; the pre-built config is added
            // after them, so its values win on any key both define.
            return Host.CreateDefaultBuilder(args)
                .ConfigureAppConfiguration((hostContext, configBuilder) =>
                {
                    configBuilder.AddConfiguration(config);
                })
                .UseSerilog()
                .ConfigureServices((hostContext, services) =>
                {
                    // Instances built in the constructor are registered as singletons, each under
                    // its field's declared type. The container, and the actors through Akka's
                    // resolver, therefore share the very objects Main already used.
                    services.AddSingleton(fileSystem);
                    services.AddSingleton(quaneroBuildInfo);
                    services.AddSingleton(quaneroSystemInfo);
                    services.AddSingleton(grpcChannelFactory);
                    services.AddSingleton(grpcServer);
                    services.AddSingleton(grpcConnectionOptionsProvider);
                    services.AddSingleton(grpcServerOptions);
                    services.AddSingleton(fontFormatHelper);
                    services.AddSingleton(pathHelper);
                    services.AddSingleton(fontManager);
                    services.AddSingleton(hashCalculator);
                    services.AddSingleton(appConfigManager);
                    services.AddSingleton(fontIOContextProvider);
                    services.AddSingleton(fontRegistryHelper);
                    services.AddSingleton(registryService);
                    services.AddSingleton(quaneroProcessHelper);
                    services.AddSingleton(sysUserInfo);
                    services.AddSingleton(taskWrapper);
                    // The only service here that the container constructs itself instead of
                    // receiving a pre-built instance.
                    services.AddSingleton<IActionActorWrapper, ActionActorWrapper>();
                    // The container builds FontIOService and passes it the IServiceProvider, which
                    // the service hands to Akka's dependency resolver.
                    services.AddHostedService<FontIOService>();
                });
        }
    }
}
