using System.Text;
using Service.Tests.Support;

namespace Service.Tests.Start;

/// <summary>`--service` starts, binds the router at SocketPath, stays up, holds the single-instance lock.</summary>
public class StartTests(ServiceFixture service) : IClassFixture<ServiceFixture>
{
    [Fact]
    public void Service_binds_the_router_at_SocketPath_logs_each_startup_step_and_stays_up()
    {
        string socket = service.Endpoint["ipc://".Length..];
        Assert.True(File.Exists(socket), "no socket at " + socket);
        foreach (string step in new[] { "Step 1:", "Step 2:", "Step 3:", "Step 4: Initializing Unified Db", "Step 4: Initializing MainController", "Step 5:" })
        {
            Assert.Contains(step, service.Output);
        }

        // The service must still be running 3 s after startup finished, and it must still answer a
        // request on the router afterwards.
        Thread.Sleep(3000);
        Assert.False(service.Process!.HasExited, "the service stopped:\n" + service.Output);
        using var dealer = service.Connect();
        var state = dealer.Request("GET_BACKGROUND_SERVICE_STATE");
        Assert.Equal("Initialized", state.Json.GetProperty("State").GetString());
    }

    [Fact]
    public void A_second_instance_exits_on_the_lock_and_the_first_keeps_serving()
    {
        // Same environment and HOME as the running service, so this instance finds the lock file
        // the first instance holds.
        var (exitCode, output) = service.Run(["--service"], TimeSpan.FromSeconds(60));

        // Run returns -1 only when it had to kill the process, so any other code means the second
        // instance exited by itself.
        Assert.NotEqual(-1, exitCode);
        Assert.Contains("Another instance of ConnectService is already running", output);
        Assert.DoesNotContain("Step 1:", output);
        Assert.False(service.Process!.HasExited);
        using var dealer = service.Connect();
        Assert.Equal("DEVICE_INFO_RESPONSE", dealer.Request("GET_DEVICE_INFO").EventType);
    }

    [Fact]
    public void Client_register_to_the_router_gets_ROUTER_ACK()
    {
        using var raw = service.ConnectRaw("SERVICE_TESTS_REGISTER");
        string correlationId = Guid.NewGuid().ToString();
        var deadline = DateTime.UtcNow.AddSeconds(10);
        List<byte[]>? reply = null;
        // The raw socket can connect before the router takes it; each attempt waits 1 s for a
        // reply carrying this correlation id, for up to 10 s in all.
        while (reply is null && DateTime.UtcNow < deadline)
        {
            // Frames: target, event name, protobuf Message, correlation id. ReceiveFor matches on
            // the last frame, so the id must stay last.
            raw.Send(Encoding.UTF8.GetBytes("ROUTER"), Encoding.UTF8.GetBytes("CLIENT_REGISTER"),
                RawDealer.Message("CLIENT_REGISTER", "SERVICE_TESTS_REGISTER", "{\"clientType\":\"test\"}", correlationId),
                Encoding.UTF8.GetBytes(correlationId));
            reply = raw.ReceiveFor(correlationId, TimeSpan.FromSeconds(1));
        }

        Assert.NotNull(reply);
        Assert.Contains(reply, frame => Encoding.UTF8.GetString(frame) == "ROUTER_ACK");
    }
}
