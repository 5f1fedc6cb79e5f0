/*
 * Keeps at most one FontCacheWorker per user, plus a set of users that have been initialised and
 * not yet destroyed. An Init registers the user, sends an immediate refresh and starts the
 * periodic timer if it is not already running. Each timer tick re-sends a refresh for every active
 * user. A worker is created on demand and stopped and removed when its RefreshFontCacheResponse
 * arrives or when its user is destroyed. The timer is cancelled when the last active user is
 * destroyed, and _periodicRefreshTimerActive keeps repeated start and stop calls from acting
 * twice.
 */
using Akka.Actor;
using Microsoft.Extensions.Options;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.Config;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.FontStorage.Actors;

public class FontCacheWorkerManager : QuaneroSupervisorReceiveActor, IWithTimers
{
    private const string TIMER_KEY = "cache-refresh-timer";
    private const string ACTOR_NAME = "FontCacheWorker";
    /// <summary>
    /// Fallback used when the configured hours are zero or negative.
    /// </summary>
    private const int    DefaultCacheRefreshIntervalHours = 12;

    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly IActorRef _fontVaultSupervisor;
    private readonly TimeSpan _interval;
    /// <summary>
    /// Tracks whether the timer has been started. It is set even when Timers is null, so a start
    /// with no scheduler is still counted as started.
    /// </summary>
    private bool _periodicRefreshTimerActive;
    /// <summary>
    /// Akka fills this through IWithTimers; the null-conditional calls below do nothing if it was
    /// never set.
    /// </summary>
    public ITimerScheduler? Timers { get; set; }
    /// <summary>
    /// Users whose caches the timer keeps refreshing; Init adds a user and Destroy removes it.
    /// </summary>
    private readonly HashSet<string> _activeUserIds = new();
    /// <summary>
    /// Workers with a refresh still in flight, keyed by user id.
    /// </summary>
    private readonly Dictionary<string, IActorRef> _fontCacheWorkerActors = new();

    public FontCacheWorkerManager(
        IActionActorWrapper actionActorWrapper,
        IOptions<FontStorageFlowConfig> config,
        IActorRef fontVaultSupervisor) : base(actionActorWrapper)
    {
        _actionActorWrapper = actionActorWrapper;
        _fontVaultSupervisor = fontVaultSupervisor;
        _interval = ResolveRefreshInterval(config.Value.CacheRefreshIntervalHours);

        Receive<InitMessage>(HandleInitMessage);
        ReceiveAsync<DestroyMessage>(HandleDestroyMessage);
        ReceiveAsync<RefreshFontCacheResponse>(HandleRefreshFontCacheResponse);
        Receive<RefreshAllFontCaches>(_ => HandleRefreshAllFontCaches());
        Receive<RefreshFontCache>(message => HandleRefreshFontCache(message.UserId));
    }

    /// <summary>
    /// Example: 6 gives six hours, while 0 or -3 gives the 12-hour default.
    /// </summary>
    private static TimeSpan ResolveRefreshInterval(int cacheRefreshIntervalHours) =>
        TimeSpan.FromHours(cacheRefreshIntervalHours > 0
            ? cacheRefreshIntervalHours
            : DefaultCacheRefreshIntervalHours);

    private async Task HandleDestroyMessage(DestroyMessage message)
    {
        // The worker may already be gone if its last refresh finished; in that case only the
        // user's registration is removed.
        if (_fontCacheWorkerActors.TryGetValue(message.UserId, out var workerActor))
        {
            await StopActor(workerActor);
            _fontCacheWorkerActors.Remove(message.UserId);
        }

        _activeUserIds.Remove(message.UserId);
        StopPeriodicRefreshIfNoActiveUsers();
        // Always reports success; the count is the number of workers still running for other
        // users.
        Sender.Tell(new DestroyResponse
        {
            Success = true,
            ActiveWorkersCount = _fontCacheWorkerActors.Count
        });
    }

    private async Task HandleRefreshFontCacheResponse(RefreshFontCacheResponse response)
    {
        // The worker sees this manager as Sender, because the manager told it from inside its own
        // context. Each finished refresh therefore stops its worker, and the next refresh creates
        // a fresh one.
        if (_fontCacheWorkerActors.TryGetValue(response.UserId, out var workerActor))
        {
            await StopActor(workerActor);
            _fontCacheWorkerActors.Remove(response.UserId);
        }
    }

    private void HandleRefreshFontCache(string userId)
    {
        // If an earlier refresh has not been answered yet, the existing worker is reused. Its
        // ReceiveAsync handles one message at a time, so the new request waits behind the running
        // one.
        _fontCacheWorkerActors.TryGetValue(userId, out var actor);
        actor ??= CreateFontCacheWorkerActor(userId);

        actor.Tell(new RefreshFontCache { UserId = userId });
        // TryAdd leaves an existing entry untouched, so this only records a newly created worker.
        _fontCacheWorkerActors.TryAdd(userId, actor);
    }

    private void HandleRefreshAllFontCaches()
    {
        // Refreshes go through Self rather than direct calls, so each one is handled as its own
        // message after this handler returns.
        foreach (var userId in _activeUserIds)
        {
            Self.Tell(new RefreshFontCache { UserId = userId });
        }
    }

    private void HandleInitMessage(InitMessage message)
    {
        // A repeated Init for the same user does not duplicate the set entry, but it still
        // triggers another refresh.
        _activeUserIds.Add(message.UserId);
        HandleRefreshFontCache(message.UserId);
        StartPeriodicRefreshIfActiveUsers();
        Sender.Tell(new InitResponse { Success = true });
    }

    private void StopPeriodicRefreshIfNoActiveUsers()
    {
        // Cancels only when no users remain and the timer is actually running.
        if (HasActiveUsers() || !_periodicRefreshTimerActive)
            return;

        Timers?.Cancel(TIMER_KEY);
        _periodicRefreshTimerActive = false;
    }

    private void StartPeriodicRefreshIfActiveUsers()
    {
        if (!HasActiveUsers() || _periodicRefreshTimerActive)
            return;

        _periodicRefreshTimerActive = true;
        // Every interval, the timer delivers RefreshAllFontCaches to this actor.
        Timers?.StartPeriodicTimer(TIMER_KEY, new RefreshAllFontCaches(), _interval);
    }

    private bool HasActiveUsers() => _activeUserIds.Count > 0;

    private IActorRef CreateFontCacheWorkerActor(string userId)
    {
        var props = _actionActorWrapper.CreateProps<FontCacheWorker>(
            Context.System,
            _fontVaultSupervisor);

        // Example: user "u1" yields the child name "FontCacheWorker-u1". Child names must be
        // unique, and the dictionary lookup above avoids creating a second worker for the same
        // user.
        var actorName = $"{ACTOR_NAME}-{userId}";

        return CreateActor(Context, props, actorName);
    }

    protected override void PostStop()
    {
        // Cancels the timer and forgets the workers when the manager stops.
        Timers?.Cancel(TIMER_KEY);
        _periodicRefreshTimerActive = false;
        _fontCacheWorkerActors.Clear();
        base.PostStop();
    }
}
