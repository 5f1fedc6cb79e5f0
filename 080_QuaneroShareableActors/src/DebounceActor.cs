/*
 * Collects T messages and passes them to onDebounce as one batch. A batch is handed over either
 * after Delay has passed with no new message or as soon as the buffer reaches MaxDebounceCount.
 * Each arrival cancels the pending flush and schedules a new one, so a steady stream keeps
 * postponing the timed flush. ResetDebounce discards the buffer without flushing.
 */
using Akka.Actor;
using System;
using System.Collections.Generic;
using System.Linq;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Shareable.Actors;

public class DebounceActor<T> : ReceiveActor
{
    private readonly DebounceConfig _config;
    private readonly Action<IEnumerable<T>> _onDebounce;
    private readonly List<T> _buffer;
    private ICancelable? _timer;

    public DebounceActor(DebounceConfig config, Action<IEnumerable<T>> onDebounce)
    {
        _config = config;
        _onDebounce = onDebounce;
        _buffer = new List<T>();

        Receive<T>(HandleMessage);
        
        Receive<FlushMessages>(_ =>
        {
            Flush();
        });
        
        Receive<ResetDebounce>(_ =>
        {
            Reset();
        });
    }

    private void HandleMessage(T message)
    {
        _buffer.Add(message);

        // Reset timer
        _timer?.Cancel();
        
        // Example with MaxDebounceCount 3: the third message flushes at once and no timer is
        // scheduled. A limit of 1 or less flushes every message on its own.
        if (_buffer.Count >= _config.MaxDebounceCount)
        {
            Flush();
            return;
        }

        _timer = Context.System.Scheduler.ScheduleTellOnceCancelable(
            _config.Delay,
            Self,
            new FlushMessages(),
            Self);
    }

    private void Flush()
    {
        _timer?.Cancel();
        _timer = null;

        if (_buffer.Count > 0)
        {
            // The copy is taken before Clear, so the callback gets a batch that the buffer does
            // not change afterwards.
            var batch = _buffer.ToList();
            _buffer.Clear();
            _onDebounce(batch);
        }
    }
    
    private void Reset()
    {
        _timer?.Cancel();
        _timer = null;
        _buffer.Clear();
    }

    protected override void PostStop()
    {
        _timer?.Cancel();
        base.PostStop();
    }
}
