using Microsoft.Extensions.Options;
using Quanero.NetworkStatus.Contracts.Configurations;
using Quanero.NetworkStatus.Contracts.Enums;
using Quanero.NetworkStatus.Contracts.States;
using Quanero.NetworkStatus.Core.Helper;

namespace Backend.Tests.NetworkStatus;

public class MonitorStateHelperTests
{
    private static MonitorUrlState UpUrl() =>
        new() { Url = "http://127.0.0.1/monitor", Method = HttpMethod.Head, Status = NetworkAvailabilityStatus.Up };

    [Fact]
    public void Down_is_confirmed_only_after_the_configured_run_of_failures()
    {
        // Three failures in a row confirm Down; the first two only count and notify nothing.
        var helper = new MonitorStateHelper(Options.Create(new NetworkStatusConfigurations { DownConfirmCount = 3 }));
        var state = UpUrl();
        var notified = new List<NetworkAvailabilityStatus>();

        Assert.True(helper.UpdateState(state, false, s => notified.Add(s.Status)));
        Assert.True(helper.UpdateState(state, false, s => notified.Add(s.Status)));
        Assert.Empty(notified);
        // The third failure returns false, fires the callback once with Down and resets the
        // failure count to 0.
        Assert.False(helper.UpdateState(state, false, s => notified.Add(s.Status)));

        Assert.Equal(new[] { NetworkAvailabilityStatus.Down }, notified);
        Assert.Equal(NetworkAvailabilityStatus.Down, state.Status);
        Assert.Equal(0, state.ConsecutiveFailureCount);
        // Once Down, further failures are stable and a single success only starts the count back up.
        Assert.False(helper.UpdateState(state, false, s => notified.Add(s.Status)));
        Assert.True(helper.UpdateState(state, true, s => notified.Add(s.Status)));
        Assert.Single(notified);
    }
}
