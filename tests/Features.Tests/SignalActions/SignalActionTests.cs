
using System.Net.Http.Json;
using Akka.Actor;
using Features.Tests.Support;
using Microsoft.Extensions.DependencyInjection;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.Pubnub.Actors;
using Quanero.Pubnub.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.SignalActions.Actors;

namespace Features.Tests.SignalActions;

/// <summary>
/// Signal actions as InitActor joins them: the PubNub supervisor (009) over the service's PubNub
/// client, and SignalActionHandlerActor (011) with the service's resolver and handler
/// (ConnectSignalActionHandler), which tells the auth manager what to do.
/// </summary>
public class SignalActionTests : Akka.TestKit.Xunit2.TestKit, IClassFixture<ServiceFixture>
{
    private readonly ServiceFixture _service;

    public SignalActionTests(ServiceFixture service, Xunit.Abstractions.ITestOutputHelper output) : base(service.ActorSystemSetup(), "signal-actions", output)
    {
        _service = service;
    }

    [Fact]
    public async Task A_RevokeUser_message_on_the_users_channel_signs_the_user_out()
    {
        var resolver = _service.Services.GetRequiredService<IActorDependencyResolver>();
        var wrapper = _service.Services.GetRequiredService<IActionActorWrapper>();
        var authManager = CreateTestProbe("auth-manager");
        resolver.AddActor(ActorRegistry.AuthManager, authManager);
        resolver.AddActor(ActorRegistry.OfflineStateActor, CreateTestProbe("offline-state"));

        var pubnub = Sys.ActorOf(wrapper.CreateProps<PubnubSupervisorActor>(Sys), "PubnubActor");
        resolver.AddActor(ActorRegistry.PubnubSupervisor, pubnub);
        Sys.ActorOf(wrapper.CreateProps<SignalActionHandlerActor>(Sys), "SignalActionHandlerActor");
        // The sync manager (081) subscribes the user's channel; a probe stands in for it.
        var channelSubscriber = CreateTestProbe("sync-manager");
        pubnub.Tell(new SubscribePubnubChannel("MTC" + ServiceFixture.SeedUserId, channelSubscriber));

        // A RevokeUser signal published on the user's channel signs the user out (PubnubWrapper listens to
        // published messages only, so the stand-in publishes it as a message).
        using var http = new HttpClient();
        object? received = null;
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (received is not StartLogout && DateTime.UtcNow < deadline)
        {
            await http.PostAsync($"{_service.Server.BaseUrl}/test/pubnub/user/{ServiceFixture.SeedUserId}?signal=false",
                JsonContent.Create(new { Method = "RevokeUser" }));
            received = await authManager.ReceiveOneAsync(TimeSpan.FromSeconds(1));
        }
        Assert.IsType<StartLogout>(received);
        channelSubscriber.FishForMessage<PubNubMessageReceived>(m => m.Message.Contains("RevokeUser"));
    }
}
