using System.Net.Http.Json;
using System.Text.Json;
using Akka.Actor;
using Akka.TestKit;
using Features.Tests.Support;
using Microsoft.Extensions.DependencyInjection;
using Quanero.Analytics.Actors.Actors;
using Quanero.Analytics.Contracts.ActorMessages;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Analytics.Contracts.Models;
using Quanero.Database.Actors;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.OfflineMode;
using Quanero.OfflineMode.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Features.Tests.Analytics;

/// <summary>
/// Analytics while offline, as InitActor joins it: offline mode (104) pauses the analytics
/// supervisor's worker (069) when the stand-in's monitor URL stops answering; events tracked then
/// are held and reach the analytics intake (073's Adobe provider) once it answers again.
/// </summary>
public class AnalyticsOfflineHoldTests : Akka.TestKit.Xunit2.TestKit, IClassFixture<ServiceFixture>
{
    private readonly ServiceFixture _service;

    public AnalyticsOfflineHoldTests(ServiceFixture service) : base(service.ActorSystemSetup(), "analytics-offline")
    {
        _service = service;
    }

    [Fact]
    public async Task Events_tracked_while_offline_are_held_and_delivered_when_the_monitor_url_answers_again()
    {
        var resolver = _service.Services.GetRequiredService<IActorDependencyResolver>();
        var wrapper = _service.Services.GetRequiredService<IActionActorWrapper>();
        var db = Sys.ActorOf(wrapper.CreateProps<DbSupervisorActor>(Sys), "DbSupervisorActor");
        resolver.AddActor(ActorRegistry.DbSupervisorActor, db);
        await db.Ask<InitializeDbResponse>(new InitializeDb(DbId.UnifiedDb), TimeSpan.FromSeconds(20));
        await db.Ask<SaveOfflineStateResponse>(new SaveOfflineState(new OfflineStateRecord
        {
            Id = "current", IsOnline = true, UpdatedAt = DateTimeOffset.UtcNow
        }), TimeSpan.FromSeconds(5));
        var analytics = Sys.ActorOf(wrapper.CreateProps<AnalyticsSupervisorActor>(Sys), "AnalyticsSupervisorActor");
        resolver.AddActor(ActorRegistry.AnalyticsSupervisor, analytics);
        resolver.AddActor(ActorRegistry.AuditEventWorker, CreateTestProbe("audit"));

        await SetNetwork(up: true);
        var offlineState = Sys.ActorOf(wrapper.CreateProps<OfflineStateActor>(Sys), "OfflineSupervisorActor");
        await SetNetwork(up: false);
        await AwaitAssertAsync(async () =>
            Assert.False((await offlineState.Ask<GetNetworkStatusResponse>(new GetNetworkStatus(), TimeSpan.FromSeconds(5))).IsOnline),
            TimeSpan.FromSeconds(20), TimeSpan.FromMilliseconds(500));

        // An event with a timestamp no other event has, so the intake's copy can be told apart.
        var timestamp = new DateTime(2001, 2, 3, 4, 5, 6, 789, DateTimeKind.Utc);
        analytics.Tell(new TrackEventMessage(new AdobeAnalyticsEvent
        {
            EventName = AdobeAnalyticsEventName.AppLaunched.ToEventName(),
            EventNameEnum = AdobeAnalyticsEventName.AppLaunched,
            Timestamp = timestamp,
        }));
        const string Marker = "2001-02-03T04:05:06.789Z";

        // Well past the 200 ms debounce: held while offline.
        await Task.Delay(TimeSpan.FromSeconds(3));
        Assert.DoesNotContain(Marker, await ReadIntake());

        await SetNetwork(up: true);
        string kept = string.Empty;
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (!kept.Contains(Marker) && DateTime.UtcNow < deadline)
        {
            await Task.Delay(500);
            kept = await ReadIntake();
        }

        Assert.Contains(Marker, kept);
    }

    private async Task<string> ReadIntake()
    {
        using var http = new HttpClient();
        return (await http.GetFromJsonAsync<JsonElement>($"{_service.Server.BaseUrl}/intake/analytics")).ToString();
    }

    private async Task SetNetwork(bool up)
    {
        using var http = new HttpClient();
        (await http.PostAsync($"{_service.Server.BaseUrl}/test/network?up={(up ? "true" : "false")}", null)).EnsureSuccessStatusCode();
    }
}
