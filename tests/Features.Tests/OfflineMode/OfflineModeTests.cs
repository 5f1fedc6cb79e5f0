using Akka.Actor;
using Akka.TestKit;
using Features.Tests.Support;
using Microsoft.Extensions.DependencyInjection;
using Quanero.Analytics.Contracts.ActorMessages;
using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Database.Actors;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.OfflineMode;
using Quanero.OfflineMode.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;

namespace Features.Tests.OfflineMode;

/// <summary>
/// Offline mode as InitActor/MainController join it: OfflineStateActor and OfflineFontDeactivationActor
/// (104) over the service's network monitor and database actors, polling the stand-in's monitor URL.
/// Analytics, audit and font sync are probes: they only receive what offline mode tells them.
/// </summary>
public class OfflineModeTests : Akka.TestKit.Xunit2.TestKit, IClassFixture<ServiceFixture>
{
    private const string RemoteFontMd5 = "0f1e2d3c4b5a69788796a5b4c3d2e1f0";
    private readonly ServiceFixture _service;
    private readonly IActorDependencyResolver _resolver;
    private readonly IActionActorWrapper _wrapper;

    public OfflineModeTests(ServiceFixture service) : base(service.ActorSystemSetup(), "offline-mode")
    {
        _service = service;
        _resolver = service.Services.GetRequiredService<IActorDependencyResolver>();
        _wrapper = service.Services.GetRequiredService<IActionActorWrapper>();
    }

    [Fact]
    public async Task Offline_state_follows_the_monitor_url_and_remote_fonts_go_after_15_days_offline()
    {
        // Named as InitActor names it; the offline actors reach it through the resolver key below.
        var db = Sys.ActorOf(_wrapper.CreateProps<DbSupervisorActor>(Sys), "DbSupervisorActor");
        _resolver.AddActor(ActorRegistry.DbSupervisorActor, db);
        await db.Ask<InitializeDbResponse>(new InitializeDb(DbId.UnifiedDb), TimeSpan.FromSeconds(20));
        // Registered before the offline actors start, so their first pause messages reach the
        // probes.
        var analytics = Register(ActorRegistry.Analytics);
        var audit = Register(ActorRegistry.AuditEventWorker);
        var fontSync = Register(ActorRegistry.FontSyncSupervisor);
        // Awaited so the activated remote font is stored before the deactivation actor looks for
        // it.
        await db.Ask<CreateEntityResponse<FontActivationRecord>>(new CreateEntity<FontActivationRecord>(DbId.UnifiedDb,
            new FontActivationRecord("activation-1", RemoteFontMd5, "/fonts/remote.otf", "Remote-Regular", FontSource.Remote,
                default, default, default, FontActivationState.Activated, FontActivationState.Activated,
                ActivationType.Permanent, DateTime.UtcNow)), TimeSpan.FromSeconds(10));

        // Offline for 14 days (the persisted state the offline actor starts from): nothing is deactivated.
        await SetNetwork(up: false);
        var (offlineState, deactivation) = await StartOfflineMode(offlineSince: DateTimeOffset.UtcNow.AddDays(-14), db);
        // FishForMessage skips any other messages until the pause arrives.
        analytics.FishForMessage(m => m is PauseAnalyticsFlushMessage, TimeSpan.FromSeconds(10));
        audit.FishForMessage(m => m is HaltAuditProcessing, TimeSpan.FromSeconds(10));
        // Three quiet seconds stand for no deactivation at 14 days offline.
        fontSync.ExpectNoMsg(TimeSpan.FromSeconds(3));
        // Both actors stop so the next pair starts fresh from the newly saved offline state.
        await StopAsync(offlineState, deactivation);

        // Offline for 16 days (15 is the configured limit): the activated remote font is deactivated.
        (offlineState, deactivation) = await StartOfflineMode(offlineSince: DateTimeOffset.UtcNow.AddDays(-16), db);
        var deactivate = fontSync.ExpectMsg<DeactivateFonts>(TimeSpan.FromSeconds(10));
        Assert.Equal([RemoteFontMd5], deactivate.DeactivateFontRequests.Select(r => r.FontMd5));
        // Replying lets the deactivation actor complete its request.
        fontSync.Reply(new FontActivationDeactivationResponse { Success = true });

        // The monitor URL answers again: online, analytics and audit resume, the font comes back.
        await SetNetwork(up: true);
        // The longer timeout covers the network monitor's check interval before the state turns
        // online.
        var activate = fontSync.ExpectMsg<ActivateFonts>(TimeSpan.FromSeconds(20));
        Assert.Equal([RemoteFontMd5], activate.FontActivationRequests.Select(r => r.FontMd5));
        fontSync.Reply(new FontActivationDeactivationResponse { Success = true });
        analytics.FishForMessage(m => m is ResumeAnalyticsFlushMessage, TimeSpan.FromSeconds(10));
        audit.FishForMessage(m => m is ResumeAuditProcessing, TimeSpan.FromSeconds(10));
        Assert.True((await offlineState.Ask<GetNetworkStatusResponse>(new GetNetworkStatus(), TimeSpan.FromSeconds(5))).IsOnline);

        // The monitor URL stops answering: the state turns offline, is saved and reported, and
        // analytics and audit hold their events.
        await SetNetwork(up: false);
        // The same margin for the turn back to offline.
        analytics.FishForMessage(m => m is PauseAnalyticsFlushMessage, TimeSpan.FromSeconds(20));
        audit.FishForMessage(m => m is HaltAuditProcessing, TimeSpan.FromSeconds(10));
        Assert.False((await offlineState.Ask<GetNetworkStatusResponse>(new GetNetworkStatus(), TimeSpan.FromSeconds(5))).IsOnline);
        var saved = await db.Ask<GetCurrentOfflineStateResponse>(new GetCurrentOfflineState(), TimeSpan.FromSeconds(5));
        Assert.False(saved.State!.IsOnline);
    }

    private TestProbe Register(ActorRegistry key)
    {
        var probe = CreateTestProbe(key.ToString());
        _resolver.AddActor(key, probe);
        return probe;
    }

    private async Task<(IActorRef OfflineState, IActorRef Deactivation)> StartOfflineMode(DateTimeOffset offlineSince, IActorRef db)
    {
        // Saved before the actors are created, so the state they start from is this one.
        await db.Ask<SaveOfflineStateResponse>(new SaveOfflineState(new OfflineStateRecord
        {
            Id = "current", IsOnline = false, UpdatedAt = offlineSince
        }), TimeSpan.FromSeconds(5));
        var offlineState = Sys.ActorOf(_wrapper.CreateProps<OfflineStateActor>(Sys));
        // Registered under OfflineSupervisor so anything resolving that key reaches this instance;
        // each start registers the new one.
        _resolver.AddActor(ActorRegistry.OfflineSupervisor, offlineState);
        var deactivation = Sys.ActorOf(_wrapper.CreateProps<OfflineFontDeactivationActor>(Sys));
        return (offlineState, deactivation);
    }

    private async Task StopAsync(params IActorRef[] actors)
    {
        foreach (var actor in actors)
        {
            await actor.GracefulStop(TimeSpan.FromSeconds(5));
        }
    }

    /// <summary>
    /// The test server's switch for whether the monitor URL answers.
    /// </summary>
    private async Task SetNetwork(bool up)
    {
        using var http = new HttpClient();
        (await http.PostAsync($"{_service.Server.BaseUrl}/test/network?up={(up ? "true" : "false")}", null)).EnsureSuccessStatusCode();
    }
}
