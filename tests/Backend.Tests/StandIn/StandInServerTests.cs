using System.Net.Http.Json;
using System.Text.Json;
using Backend.Tests.Support;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Quanero.GraphQLClient;
using Quanero.Pubnub.Contracts.Configuration;
using Quanero.Pubnub.Core;
using Quanero.Pubnub.Core.Wrappers;
using StrawberryShake;

namespace Backend.Tests.StandIn;

public class StandInServerTests : IClassFixture<StandInServer>
{
    private const string SeedUserId = "5b7f2c1e-3d4a-4e8b-9c2f-1a6d8e0b7c31";
    private readonly StandInServer _server;

    public StandInServerTests(StandInServer server) => _server = server;

    private BaseGqlClient GraphClient()
    {
        var services = new ServiceCollection();
        services.AddHttpClient("GraphStrawberryClient", c => c.BaseAddress = new Uri(_server.BaseUrl + "/graphql"));
        services.AddGraphStrawberryClient();
        services.AddLogging();
        services.AddSingleton<BaseGqlClient>();
        return services.BuildServiceProvider().GetRequiredService<BaseGqlClient>();
    }

    [Fact]
    public async Task Graph_client_maps_the_signed_in_profile_and_reports_an_unauthenticated_call_as_a_client_error()
    {
        using var http = new HttpClient();
        var tokens = await (await http.PostAsync(_server.BaseUrl + "/test/token", null)).Content.ReadFromJsonAsync<JsonElement>();
        var bearer = new Dictionary<string, string> { ["Authorization"] = "Bearer " + tokens.GetProperty("access_token").GetString() };
        var client = GraphClient();

        var profile = await client.GetUserProfileAsync(bearer);
        Assert.Equal(Guid.Parse(SeedUserId), profile.User!.Id);
        Assert.Equal("designer@standin.test", profile.User.Email);

        GraphQLClientException? raised = null;
        client.OnGraphQLClientException += e => raised = e;
        var thrown = await Assert.ThrowsAsync<GraphQLClientException>(() => client.GetUserProfileAsync());
        Assert.Same(thrown, raised);
    }

    [Fact]
    public async Task Pubnub_wrapper_receives_what_is_published_on_the_users_channel()
    {
        var config = Options.Create(new PubnubConfiguration
        {
            SubscribeKey = "sub-standin", PubnubUUID = SeedUserId, Origin = _server.BaseUrl, RetryIntervalSeconds = 1,
        });
        var pubnub = new PubnubWrapper(config, new PubnubLogger(NullLogger<PubnubLogger>.Instance),
            new QuaneroPubnubHttpClientService(System.Net.CredentialCache.DefaultCredentials));
        var received = new TaskCompletionSource<(string Message, string Channel)>();
        pubnub.OnMessageReceived += (message, channel) => received.TrySetResult((message, channel));
        pubnub.Subscribe("MTC" + SeedUserId);

        using var http = new HttpClient();
        var deadline = DateTime.UtcNow.AddSeconds(20);
        while (!received.Task.IsCompleted && DateTime.UtcNow < deadline)
        {
            await http.PostAsync($"{_server.BaseUrl}/test/pubnub/user/{SeedUserId}?signal=false",
                JsonContent.Create(new { action = "RefreshUserInfo" }));
            await Task.WhenAny(received.Task, Task.Delay(1000));
        }

        var (message, channel) = await received.Task.WaitAsync(TimeSpan.FromSeconds(1));
        Assert.Equal("MTC" + SeedUserId, channel);
        Assert.Contains("RefreshUserInfo", message);
    }
}
