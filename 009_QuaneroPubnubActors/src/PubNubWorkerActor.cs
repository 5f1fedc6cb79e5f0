/*
 * Connects a PubNub client to the actor system: channel subscribe and unsubscribe requests update
 * the client and are then forwarded to the pub/sub actor, while client callbacks for messages and
 * status changes become messages sent to that same actor. A disconnect status with code 0 or the
 * cancelled category schedules a ReconnectPubnub after the configured interval, for at most five
 * attempts, and the count resets on the next connected status. A network-online event from the
 * offline state actor also triggers a reconnect. On stop, the actor detaches its client handlers
 * and tears the client down.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.OfflineMode.Contracts.ActorMessages;
using Quanero.Pubnub.Contracts.ActorMessages;
using Quanero.Pubnub.Contracts.Constants;
using Quanero.Pubnub.Contracts.Configuration;
using Quanero.Pubnub.Contracts.Interfaces;
using Quanero.Pubnub.Contracts.Model;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Pubnub.Actors
{
    public class PubNubWorkerActor : ReceiveActor
    {
        /// <summary>
        /// Limits only the reconnects scheduled from disconnect statuses. Reconnects triggered by
        /// the network coming online are not counted.
        /// </summary>
        private const int MaxReconnectAttempts = 5;

        private readonly ILoggingAdapter _logger;
        private readonly IPubnub _pubnub;
        private readonly IActorRef _pubsubActor;
        private readonly IActorRef _offlineStateActor;
        /// <summary>
        /// Self and Context.System are kept in fields because the client event handlers run outside
        /// message processing, where Context cannot be used.
        /// </summary>
        private readonly IActorRef _self;
        private readonly ActorSystem _actorSystem;
        private readonly PubnubConfiguration _pubnubConfiguration;

        private int _reconnectAttempt;
        /// <summary>
        /// Holds the one pending delayed reconnect, so a new schedule or a connected status can
        /// cancel it.
        /// </summary>
        private ICancelable? _reconnectTimer;

        public PubNubWorkerActor(IPubnub pubnub, IActorRef pubsubActor,
            IActorDependencyResolver actorDependencyResolver, IOptions<PubnubConfiguration> pubnubConfiguration)
        {
            _logger = Context.GetLogger();
            _pubnub = pubnub;
            _pubsubActor = pubsubActor;
            _offlineStateActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.OfflineStateActor);
            _self = Self;
            _actorSystem = Context.System;
            _pubnubConfiguration = pubnubConfiguration.Value;

            Receive<SubscribePubnubChannel>(HandlePubnubSubscribeNotification);
            Receive<UnsubscribePubnubChannel>(HandlePubnubUnsubscribeNotification);
            Receive<SubscribePubnubStatusChange>(HandlePubNubStatusChangeSubscribeNotification);
            Receive<UnsubscribePubnubStatusChange>(HandlePubNubStatusChangeUnsubscribeNotification);
            // ReceiveAsync suspends the mailbox until the task completes, so other messages wait
            // while a health check or reconnect is in progress.
            ReceiveAsync<RequestPubnubHealth>(HandleRequestPubnubHealth);
            ReceiveAsync<ReconnectPubnub>(HandleReconnectPubnub);
            Receive<NetworkStatusChangedEvent>(HandleNetworkStatusChanged);
            // Listen-only subscriptions (one channel's messages, all messages) go straight to the pub/sub actor.
            Receive<SubscribeMessage>(message => _pubsubActor.Forward(message));
            Receive<UnSubscribeMessage>(message => _pubsubActor.Forward(message));

            // These subscriptions are removed in PostStop. Without that, the client would keep
            // calling into a stopped actor.
            _pubnub.OnMessageReceived += HandlePubNubMessageReceived;
            _pubnub.OnStatusChanged += HandlePubNubStatusChanged;
            // Registers this actor to receive the NetworkStatusChangedEvent messages handled
            // below.
            _offlineStateActor.Tell(new SubscribeToNetworkStatusChangedEvent(Self));
        }

        private void HandlePubnubSubscribeNotification(SubscribePubnubChannel message)
        {
            // The client subscribes first. Forward keeps the original Sender, so the pub/sub actor
            // can record the real requester.
            _pubnub.Subscribe(message.ChannelName);
            _pubsubActor.Forward(message);
        }

        private void HandlePubnubUnsubscribeNotification(UnsubscribePubnubChannel message)
        {
            _pubnub.Unsubscribe(message.ChannelName);

            _pubsubActor.Forward(message);
        }

        private void HandlePubNubStatusChangeSubscribeNotification(SubscribePubnubStatusChange message)
        {
            _pubsubActor.Forward(message);
        }

        private void HandlePubNubStatusChangeUnsubscribeNotification(UnsubscribePubnubStatusChange message)
        {
            _pubsubActor.Forward(message);
        }

        private async Task HandleRequestPubnubHealth(RequestPubnubHealth message)
        {
            try
            {
                // Either outcome is returned to the requester as a ResponsePubnubHealth, so the
                // asker always gets a reply instead of a timeout.
                var status = await _pubnub.CheckStatus();
                Sender.Tell(new ResponsePubnubHealth(status));
            }
            catch (Exception e)
            {
                Sender.Tell(new ResponsePubnubHealth(e));
            }
        }

        /// <summary>
        /// Invoked from the client's event, not from the mailbox. It only logs and Tells, which do
        /// not require the actor context.
        /// </summary>
        private void HandlePubNubMessageReceived(string message, string channel)
        {
            _logger.Info("Message Received on pubnub on channel: {0}, Msg: {1}",
                channel,
                message);

            // Send message to channel subscribers
            _pubsubActor.Tell(new PubNubMessageReceived(
                Channel: channel,
                Message: message,
                ChannelGroup: null
            ));

            // Send message to key subscribers
            _pubsubActor.Tell(new PubNubMessageReceived(
                Channel: channel,
                Message: message,
                ChannelGroup: PubnubMessageConstants.AllMessagesKey
            ));
        }

        private void HandlePubNubStatusChanged(PubnubStatus status)
        {
            var channels = string.Join(", ", status.ChannelList);
            if (status.IsConnected)
            {
                _reconnectTimer?.Cancel();
                _reconnectAttempt = 0;
                _logger.Info("Pubnub status changed (connected). Status Code: {0}, Channels: {1}",
                    status.StatusCode,
                    channels);
            }
            else
            {
                // Builds a single string such as "Category: X, Error: Y, ..." by joining
                // neighbours pairwise with ", ". Absent optional parts appear as "none".
                var err = new[]
                    {
                        $"Category: {status.Source.Category}",
                        $"Error: {status.Source.Error}",
                        $"Operation: {status.Source.Operation}",
                        $"Information: {status.Source.ErrorData?.Information ?? "none"}",
                        $"Origin: {status.Source.Origin ?? "none"}",
                        $"AdditionalData: {status.Source.AdditonalData?.ToString() ?? "none"}",
                    }.Aggregate((acc, item) => string.Join(", ", acc, item));
                _logger.Warning(status.Source.ErrorData?.Throwable,
                    "Pubnub status changed (not connected). Status Code: {0}, Channels: {1}, Err: {2}",
                    status.StatusCode,
                    channels,
                    err);

                // Example: five consecutive qualifying disconnects each schedule a reconnect,
                // which brings the count to 5. A sixth schedules nothing until a connected status
                // resets the count to 0.
                if (ShouldTriggerReconnectOnDisconnect(status) && _reconnectAttempt < MaxReconnectAttempts)
                {
                    _reconnectAttempt++;
                    ScheduleReconnect();
                }
            }

            // Subscribers are told about every status, whether it is connected or not.
            _pubsubActor.Tell(new PubNubStatusChanged(status));
        }

        private static bool ShouldTriggerReconnectOnDisconnect(PubnubStatus status)
        {
            // A status code of 0 or a cancelled category counts as a drop worth retrying. Other
            // failures are only logged.
            return status.StatusCode == 0 ||
                   status.Source.Category == PubnubApi.PNStatusCategory.PNCancelledCategory;
        }

        private void ScheduleReconnect()
        {
            // Cancelling first keeps at most one reconnect pending, so a burst of disconnects does
            // not stack timers.
            _reconnectTimer?.Cancel();
            _reconnectTimer = _actorSystem.Scheduler.ScheduleTellOnceCancelable(
                TimeSpan.FromSeconds(_pubnubConfiguration.RetryIntervalSeconds),
                _self,
                new ReconnectPubnub(),
                ActorRefs.NoSender);
        }

        /// <summary>
        /// A failed reconnect is only logged and nothing is rescheduled here. A further attempt
        /// depends on a later status event or a network-online event.
        /// </summary>
        private async Task HandleReconnect()
        {
            _logger.Info("Reconnecting PubNub");
            var success = await _pubnub.Reconnect();

            if (!success)
            {
                _logger.Warning("Failed to reconnect PubNub");
            }
        }

        private void HandleNetworkStatusChanged(NetworkStatusChangedEvent message)
        {
            if (message.IsOnline)
            {
                // The request goes through the mailbox so the reconnect runs as an async handler
                // instead of inside this synchronous one.
                Self.Tell(new ReconnectPubnub());
            }
        }

        protected override void PostStop()
        {
            // The unsubscribe message goes out first, and the timer is cancelled next, so no
            // reconnect fires against the client that is destroyed below.
            _offlineStateActor.Tell(new UnsubscribeFromNetworkStatusChangedEvent(Self));

            _reconnectTimer?.Cancel();
            _pubnub.OnMessageReceived -= HandlePubNubMessageReceived;
            _pubnub.OnStatusChanged -= HandlePubNubStatusChanged;
            _pubnub.UnsubscribeAll();
            _pubnub.Destroy();
            base.PostStop();
        }

        private Task HandleReconnectPubnub(ReconnectPubnub message)
        {
            return HandleReconnect();
        }
    }
}
