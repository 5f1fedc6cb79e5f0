using Backend.Tests.Support;
using Akka.Actor.Setup;
using Akka.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Quanero.ConnectService.Concrete;
using Quanero.ConnectService.Wrappers;
using Quanero.Shareable.Core;
using Quanero.Shareable.Wrappers;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Features.Tests.Support;

/// <summary>
/// The service's own container (029's HostBuilderFactory with its embedded settings), pointed at a
/// stand-in server through the code's custom-settings file (MTFNG_PUBLIC_CONFIG_PATH), with HOME in
/// a temporary folder so the database and logs stay there. The host is built, not started: each
/// test creates the actors it needs the way InitActor/MainController do.
/// </summary>
public sealed class ServiceFixture : IDisposable
{
    public const string SeedUserId = "5b7f2c1e-3d4a-4e8b-9c2f-1a6d8e0b7c31";

    private readonly string _home;

    public ServiceFixture()
    {
        Server = new StandInServer();
        _home = Directory.CreateTempSubdirectory("features-tests-").FullName;
        Environment.SetEnvironmentVariable("HOME", _home);
        Directory.CreateDirectory(Path.Combine(_home, "Library", "Preferences"));
        string url = Server.BaseUrl;
        File.WriteAllText(Path.Combine(_home, "appsettings.custom.json"), $$"""
        {
          "Logger": { "DataDog": { "IsEnabled": false }, "File": { "FilePath": "{{_home}}/service.log" } },
          "Pubnub": { "Origin": "{{url}}", "RetryIntervalSeconds": 1 },
          "Network": { "Clients": {
            "NetworkStatus": { "BaseUrl": "{{url}}/" },
            "Audit": { "BaseUrl": "{{url}}/intake/audit/" },
            "AdobeAnalytics": { "BaseUrl": "{{url}}/intake/analytics/" },
            "Pubnub": { "BaseUrl": "{{url}}/" } } },
          "Audit": { "BaseUrl": "{{url}}/intake/audit", "DebounceDelayMs": 200 },
          "Analytics": { "Adobe": { "RequestUrl": "{{url}}/intake/analytics/adobe/collection/batch", "DebounceDelayMs": 200 } },
          "OfflineMode": { "NetworkMonitorUrl": "{{url}}/network/ping", "HttpResponseCheckDebounceMilliSeconds": 200 },
          "NetworkStatus": { "UpToDownCheckIntervalSeconds": 1, "DownToUpCheckIntervalSeconds": 1, "TransitionCheckIntervalInSeconds": 1 }
        }
        """);
        Environment.SetEnvironmentVariable("MTFNG_PUBLIC_CONFIG_PATH", _home);
        Host = HostBuilderFactory.CreateHost([], new ConnectBSContextProvider([]), new SystemInfo(), new BuildInfo());
    }

    public StandInServer Server { get; }

    public IHost Host { get; }

    public IServiceProvider Services => Host.Services;

    /// <summary>Actor system setup that resolves actors from the service's container, as AkkaServiceBase does.</summary>
    public ActorSystemSetup ActorSystemSetup() =>
        Akka.Actor.BootstrapSetup.Create()
            .WithConfig(Akka.Configuration.ConfigurationFactory.ParseString("akka.loglevel = INFO\nakka.log-dead-letters = off"))
            .And(DependencyResolverSetup.Create(Services));

    public void Dispose()
    {
        Host.Dispose();
        Server.Dispose();
        if (Environment.GetEnvironmentVariable("FEATURES_TESTS_KEEP") is null) { try { Directory.Delete(_home, recursive: true); } catch (IOException) { } }
    }
}
