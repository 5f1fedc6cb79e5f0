/*
 * Re-sends font activation and deactivation requests that the database reports as eligible for
 * retry, for one user at a time. StartFontSyncRetry stores the user id and starts a periodic timer
 * that sends RetryFailedFonts at once and then at the configured interval; StopFontSyncRetry
 * cancels the timer and clears the user. Each retry asks the CRUD database actor for eligible
 * records, splits them by target state and asks the font sync supervisor to handle each batch. An
 * online event from the offline state actor also triggers a retry, and the subscription made in
 * the constructor is removed in PostStop.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.OfflineMode.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Config;
using Quanero.Database.Contracts.Enums;

namespace Quanero.Sync.Actors
{
    public class FontSyncRetryActor : ReceiveActor, IWithTimers
    {
        private readonly IActorRef _crudDbActor;
        private readonly IActorRef _offlineStateActor;
        private readonly IActorRef _fontSyncSupervisor;
        private readonly SyncConfig _config;
        /// <summary>
        /// Null means no retry is active; RetryFailedAsync refuses to run while this is null or
        /// empty, whether the trigger is the timer or the network event.
        /// </summary>
        private string? _userId = null;
        /// <summary>
        /// One key for the timer, so a second StartFontSyncRetry replaces the running timer instead
        /// of adding another one.
        /// </summary>
        private const string TimerKey = "font-sync-retry";
        private readonly ILoggingAdapter _logger = Logging.GetLogger(Context);

        /// <summary>
        /// Assigned by Akka.NET because the actor implements IWithTimers; the null-forgiving
        /// initializer only silences the nullable warning.
        /// </summary>
        public ITimerScheduler Timers { get; set; } = null!;

        public FontSyncRetryActor(IActorDependencyResolver actorDependencyResolver, IActorRef fontSyncSupervisor, IOptions<SyncConfig> syncConfig)
        {
            _crudDbActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CRUDDatabaseActor);
            _offlineStateActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.OfflineStateActor);
            _fontSyncSupervisor = fontSyncSupervisor;
            _config = syncConfig.Value;

            // Subscribes in the constructor; PostStop sends the matching unsubscribe.
            _offlineStateActor.Tell(new SubscribeToNetworkStatusChangedEvent(Self));

            Receive<StartFontSyncRetry>(HandleStartFontSyncRetry);
            Receive<StopFontSyncRetry>(HandleStopFontSyncRetry);
            ReceiveAsync<RetryFailedFonts>(HandleRetryFailedFontsAsync);
            ReceiveAsync<NetworkStatusChangedEvent>(HandleNetworkStatusChanged);
        }

        private void HandleStartFontSyncRetry(StartFontSyncRetry message)
        {
            _userId = message.UserId;

            // With FontSyncRetryIntervalHours of 6, the first RetryFailedFonts arrives immediately
            // and the next ones every six hours.
            TimeSpan pollInterval = TimeSpan.FromHours(_config.FontSyncRetryIntervalHours);

            Timers?.StartPeriodicTimer(
                 key: TimerKey,
                 msg: RetryFailedFonts.Instance,
                 initialDelay: TimeSpan.Zero,
                 interval: pollInterval
             );

            // Replies once the timer is scheduled, without waiting for the first retry.
            Sender.Tell(new StartFontSyncRetryResponse());
        }

        private void HandleStopFontSyncRetry(StopFontSyncRetry e)
        {
            Timers?.Cancel(TimerKey);
            _userId = null;
            Sender.Tell(new StopFontSyncRetryResponse());
        }

        private async Task HandleRetryFailedFontsAsync(RetryFailedFonts e)
        {
            // The sender is captured before the await so the result goes back to whoever asked;
            // timer-driven messages are filtered out later by ReplyIfNeeded.
            var replyTo = Sender;
            var response = await RetryFailedAsync();
            ReplyIfNeeded(replyTo, response);
        }

        private async Task HandleNetworkStatusChanged(NetworkStatusChangedEvent message)
        {
            // Only transitions to online trigger a retry, and the response is discarded, so
            // failures here surface only through the logged warning for a missing user.
            if (message.IsOnline)
            {
                _logger.Info("Network restored — triggering font sync retry");
                await RetryFailedAsync();
            }
        }

        private async Task<RetryFailedFontsResponse> RetryFailedAsync()
        {
            if (string.IsNullOrEmpty(_userId))
            {
                _logger.Warning("Font sync retry skipped — no active user");
                return new RetryFailedFontsResponse(false, new InvalidOperationException("Font sync retry is not started for any user."));
            }

            var response = await _crudDbActor.Ask<GetFontsEligibleToRetryResponse>(new GetFontsEligibleToRetryMessage(_userId));

            if (response.Exception != null)
            {
                return new RetryFailedFontsResponse(false, response.Exception);
            }

            // An empty list counts as a successful retry with nothing to send.
            if (response.Records.Count == 0)
            {
                _logger.Info("No fonts eligible for retry for user {0}", _userId);
                return new RetryFailedFontsResponse(true);
            }

            var activateFonts = new List<ActivateFont>();
            var deactivateFonts = new List<DeactivateFont>();

            // Every state other than Activated becomes a deactivation; each request keeps the
            // record's own UserId and is tagged with RequestSource.FontSyncRetry.
            foreach (var record in response.Records)
            {
                if (record.TargetActivationState == FontActivationState.Activated)
                {
                    activateFonts.Add(new ActivateFont
                    {
                        FontMd5 = record.FontMd5,
                        ActivationId = record.ActivationId,
                        ActivationType = record.ActivationType,
                        FontSource = record.Source,
                        Source = RequestSource.FontSyncRetry,
                        UserId = record.UserId
                    });
                }
                else
                {
                    deactivateFonts.Add(new DeactivateFont
                    {
                        FontMd5 = record.FontMd5,
                        ActivationId = record.ActivationId,
                        FontSource = record.Source,
                        Source = RequestSource.FontSyncRetry,
                        UserId = record.UserId
                    });
                }
            }

            // Activations are sent and awaited before deactivations, and the supervisor's response
            // is not inspected; an empty batch is not sent.
            if (activateFonts.Count > 0)
            {
                await _fontSyncSupervisor.Ask<FontActivationDeactivationResponse>(
                    new ActivateFonts(activateFonts));
            }

            if (deactivateFonts.Count > 0)
            {
                await _fontSyncSupervisor.Ask<FontActivationDeactivationResponse>(
                    new DeactivateFonts(deactivateFonts));
            }

            // For example, 3 Activated records and 2 other records log 3 activate and 2 deactivate
            // requests.
            _logger.Info(
                "Font sync retry enqueued {0} activate and {1} deactivate requests for user {2}",
                activateFonts.Count, deactivateFonts.Count, _userId);

            return new RetryFailedFontsResponse(true);
        }

        private void ReplyIfNeeded(IActorRef replyTo, RetryFailedFontsResponse response)
        {
            // Timer messages come from Self or NoSender, and neither should receive a reply.
            if (Equals(replyTo, Self) || Equals(replyTo, ActorRefs.NoSender))
                return;

            replyTo.Tell(response);
        }

        protected override void PostStop()
        {
            _offlineStateActor.Tell(new UnsubscribeFromNetworkStatusChangedEvent(Self));
            base.PostStop();
        }
    }
}
