/*
 * Limits repeated log events so that each message template is emitted at most MaxEvents times per
 * window of WindowTimeHrs hours. IsEnabled lets events flagged with SkipLogRateLimit through.
 * Every other event goes to ShouldLog, which keeps a per-template window start and count in a
 * concurrent dictionary shared across threads. Expired entries are pruned from ShouldLog, at most
 * once per cleanup interval and by one thread at a time.
 */
using System.Collections.Concurrent;
using Serilog.Core;
using Serilog.Events;
using Quanero.Logger.Contracts.Config;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Logger.Core
{
    public class LogRateLimiterFilter : ILogEventFilter
    {
        private readonly ISystemClock _systemClock;
        private readonly ConcurrentDictionary<string, (DateTime Timestamp, int Count)> _messageTracker;
        private readonly TimeSpan _window;
        private readonly int _maxEventCount;
        private DateTime _lastCleanup;
        private readonly TimeSpan _cleanupInterval;
        private readonly object _cleanupLock;

        public LogRateLimiterFilter(ISystemClock systemClock, BaseLoggerOptions configOpts)
        {
            this._systemClock = systemClock;
            _messageTracker = new ConcurrentDictionary<string, (DateTime, int)>();
            _window = TimeSpan.FromHours(configOpts.WindowTimeHrs);
            _maxEventCount = configOpts.MaxEvents;
            _lastCleanup = systemClock.UtcNow;
            // Cleanup runs every half window, with a floor of one hour. WindowTimeHrs 4 gives 2
            // hours, and WindowTimeHrs 1 gives 1 hour.
            _cleanupInterval = TimeSpan.FromHours(Math.Max(1, configOpts.WindowTimeHrs / 2));
            _cleanupLock = new object();
        }

        public bool IsEnabled(LogEvent logEvent)
        {
            if (ShouldSkipRateLimit(logEvent))
            {
                return true;
            }

            // The key is the template text, not the rendered message, so "User {Id} failed" shares
            // one count across every Id.
            var messageKey = logEvent.MessageTemplate.Text;
            return this.ShouldLog(messageKey);
        }

        private static bool ShouldSkipRateLimit(LogEvent logEvent)
        {
            // Only a scalar boolean true bypasses the limit. A string "true" or a missing property
            // does not.
            return logEvent.Properties.TryGetValue("SkipLogRateLimit", out var value) &&
                   value is ScalarValue { Value: bool shouldSkip } &&
                   shouldSkip;
        }

        private bool ShouldLog(string messageKey)
        {
            var now = this._systemClock.UtcNow;
            this.TryCleanupExpiredEntries(now);

            var shouldLog = false;
            // Each delegate sets shouldLog on every path because ConcurrentDictionary may run a
            // delegate more than once under contention, and the last run decides. With MaxEvents 3
            // and a 1-hour window, events at 0, 10 and 20 minutes are logged, one at 30 minutes is
            // dropped, and one at 61 minutes starts a new window with count 1.
            _messageTracker.AddOrUpdate(
                messageKey,
                _ =>
                {
                    shouldLog = true;
                    return (now, 1);
                },
                (_, existing) =>
                {
                    if (now - existing.Timestamp > _window)
                    {
                        shouldLog = true;
                        return (now, 1);
                    }

                    if (existing.Count < _maxEventCount)
                    {
                        shouldLog = true;
                        return (existing.Timestamp, existing.Count + 1);
                    }

                    shouldLog = false;
                    return existing;
                });

            return shouldLog;
        }

        private void TryCleanupExpiredEntries(DateTime now)
        {
            if (now - this._lastCleanup <= this._cleanupInterval)
            {
                return;
            }

            // TryEnter does not block. A thread that loses the race skips cleanup and goes
            // straight on to the limit check.
            if (!Monitor.TryEnter(_cleanupLock))
            {
                return; // another thread is already cleaning up
            }

            try
            {
                if (now - this._lastCleanup <= this._cleanupInterval)
                {
                    return; // double-checked after acquiring lock
                }

                // An entry whose window start is before the cutoff would be reset on its next use
                // anyway, so removing it only frees memory and changes no decision.
                var cutoff = now - this._window;
                var expiredKeys = _messageTracker
                    .Where(kvp => kvp.Value.Timestamp < cutoff)
                    .Select(kvp => kvp.Key)
                    .ToList();

                foreach (var key in expiredKeys)
                {
                    _messageTracker.TryRemove(key, out _);
                }

                this._lastCleanup = now;
            }
            finally
            {
                Monitor.Exit(_cleanupLock);
            }
        }
    }
}
