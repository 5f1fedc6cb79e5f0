/*
 * Throttles a stream of T so that onEmit runs at most once per cool-down period. The first message
 * is emitted at once and opens a window. Messages arriving during the window collapse into one
 * queued value through the merge function, which by default keeps the newest. When the scheduled
 * CoolDownWindowElapsed arrives, any queued value is emitted and a new window opens; otherwise the
 * actor goes idle. ResetCoolDownQueueMessage cancels the timer, drops the queued value and closes
 * the window.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Shareable.Actors;

public class CoolDownQueueActor<T> : ReceiveActor
{
    private readonly CoolDownQueueConfig _config;
    private readonly Action<T> _onEmit;
    private readonly Func<T, T, T> _mergeQueued;

    private ICancelable? _coolDownTimer;

    private bool _isCoolDownActive;
    /// <summary>
    /// A separate flag is needed because default(T) or null can be a real queued value.
    /// </summary>
    private bool _hasQueuedMessage;
    private T? _queuedMessage;

    public CoolDownQueueActor(CoolDownQueueConfig config, Action<T> onEmit)
        : this(config, onEmit, _keepLatest)
    {
    }
    
    public CoolDownQueueActor(CoolDownQueueConfig config, Action<T> onEmit, Func<T, T, T> mergeQueued)
    {
        _config = config ?? throw new ArgumentNullException(nameof(config));
        _onEmit = onEmit ?? throw new ArgumentNullException(nameof(onEmit));
        _mergeQueued = mergeQueued ?? throw new ArgumentNullException(nameof(mergeQueued));

        Receive<T>(HandleIncomingMessage);
        Receive<CoolDownWindowElapsed>(_ =>
        {
            HandleCoolDownElapsed();
        });
        Receive<ResetCoolDownQueueMessage>(_ =>
        {
            ResetState();
        });
    }

    private static readonly Func<T, T, T> _keepLatest = (_, incoming) => incoming;

    private void HandleIncomingMessage(T message)
    {
        if (!_isCoolDownActive)
        {
            Emit(message);
            StartCoolDown();
            return;
        }

        // Example with keep-latest: during a window A arrives and is queued; then B arrives and
        // merge(A, B) returns B, so only B is emitted later.
        _queuedMessage = _hasQueuedMessage
            ? _mergeQueued(_queuedMessage!, message)
            : message;
        
        _hasQueuedMessage = true;
    }

    private void HandleCoolDownElapsed()
    {
        // The fired timer is cleared so a later CancelTimer does not act on a spent handle.
        CancelTimer();
        _isCoolDownActive = false;

        if (!_hasQueuedMessage)
        {
            return;
        }

        var nextMessage = _queuedMessage!;
        _queuedMessage = default;
        _hasQueuedMessage = false;

        Emit(nextMessage);
        // Emitting the queued value reopens the window, so a steady stream still emits once per
        // period.
        StartCoolDown();
    }

    private void ResetState()
    {
        CancelTimer();
        _queuedMessage = default;
        _hasQueuedMessage = false;
        _isCoolDownActive = false;
    }

    private void StartCoolDown()
    {
        CancelTimer();
        _coolDownTimer = Context.System.Scheduler.ScheduleTellOnceCancelable(
            _config.CoolDownPeriod,
            Self,
            CoolDownWindowElapsed.Instance,
            Self);

        _isCoolDownActive = true;
    }

    private void Emit(T message) => _onEmit(message);

    private void CancelTimer()
    {
        _coolDownTimer?.Cancel();
        _coolDownTimer = null;
    }

    protected override void PostStop()
    {
        CancelTimer();
        base.PostStop();
    }
}
