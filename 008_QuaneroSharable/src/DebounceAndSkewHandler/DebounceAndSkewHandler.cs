using System;
using System.Threading;
using System.Threading.Tasks;
using Serilog;

namespace Quanero.Sharable.DebounceAndSkewHandler;

/// <summary>
/// Runs an action once a burst of calls has settled, then after a random skew, so that the many
/// clients woken by one server notification do not all call the server at the same moment. Each
/// call restarts the debounce window (debounceMilliseconds); when it ends, the action of the last
/// call runs after a random delay between minSkewMilliseconds and maxSkewSeconds seconds.
/// </summary>
public class DebounceAndSkewHandler : IDebounceAndSkewHandler
{
    private readonly ILogger logger;
    private readonly int debounceMilliseconds;
    private readonly int maxSkewSeconds;
    private readonly int minSkewMilliseconds;
    private readonly object gate = new();
    private CancellationTokenSource? pending;

    public DebounceAndSkewHandler(ILogger logger, int debounceMilliseconds, int maxSkewSeconds, int minSkewMilliseconds)
    {
        this.logger = logger;
        this.debounceMilliseconds = debounceMilliseconds;
        this.maxSkewSeconds = maxSkewSeconds;
        this.minSkewMilliseconds = minSkewMilliseconds;
    }

    public void HandleDebounceAndSkew(Action action)
    {
        CancellationTokenSource current;
        lock (gate)
        {
            pending?.Cancel();
            pending = current = new CancellationTokenSource();
        }
        _ = RunAsync(action, current.Token);
    }

    private async Task RunAsync(Action action, CancellationToken token)
    {
        try
        {
            await Task.Delay(debounceMilliseconds, token);
            var maxSkewMilliseconds = Math.Max(minSkewMilliseconds, maxSkewSeconds * 1000);
            var skew = Random.Shared.Next(minSkewMilliseconds, maxSkewMilliseconds + 1);
            await Task.Delay(skew, token);
            action();
        }
        catch (TaskCanceledException)
        {
            // A later call took over.
        }
        catch (Exception ex)
        {
            logger.Error(ex, "Error while running debounced action");
        }
    }
}
