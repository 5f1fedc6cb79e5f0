/*
 * Bridges a PubNub helper into an Akka actor. Subscribe and unsubscribe messages are passed to the
 * helper. The helper's message and status callbacks are wrapped as forward messages and told back
 * to this actor. Health requests await the helper's status check and reply with the status or the
 * exception. Stopping unsubscribes every channel.
 */
using Akka.Actor;
using Akka.Dispatch;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Pubnub.Actor.Message;
using Quanero.Pubnub.Actor.Message.Response;
using Quanero.Pubnub.Actor.Message.Request;
using Quanero.Pubnub.Interface;
using Quanero.Pubnub.Model;
using Quanero.Pubnub.Wrapper;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.Constants;
using Quanero.Sharable.Common.Message;
using PubnubApi;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quanero.Pubnub.Actor
{
    public class PubnubActor : MessageRouterReceiveActor, IWithUnboundedStash
    {

        private IPubnubHelper? pubnub;
        private readonly ILoggingAdapter logger = Context.GetLogger();
        /// <summary>
        /// Context is only valid on the actor's own thread, so it is captured here for the PubNub
        /// callbacks, which run outside message handling.
        /// </summary>
        private IActorContext selfContext;

        public IStash Stash { get; set; } = default!;
        public PubnubActor(IPubnubHelper pubnubHelper)
        {
            this.selfContext = Context;
            this.pubnub = pubnubHelper;
            this.pubnub.AddListener(MessageCallback, StatusCallback);

            Receive<SubscribePubnubChannel>(HandlePubnubSubscribeNotification);
            Receive<UnsubscribePubnubChannel>(HandlePubnubUnsubscribeNotification);
            Receive<InitializePubnubMessage>(HandleInitializePubnub);

            // While an async handler runs, Akka processes no other message, so Sender still points
            // to the requester after the await.
            ReceiveAsync<RequestPubnubHealth>(HandleRequestPubnubHealth);
        }

        private async Task HandleRequestPubnubHealth(RequestPubnubHealth msg)
        {
            try
            {
                logger.Info("Requesting Pubnub Health");
                PNStatus status = await this.pubnub.CheckStatus();
                Sender.Tell(new ResponsePubnubHealth(status));
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while checking Pubnub Health");
                Sender.Tell(new ResponsePubnubHealth(e));
            }
        }
        private void HandleInitializePubnub(InitializePubnubMessage msg)
        {
            Stash.Stash();
            // Only acknowledges; no PubNub call is made here.
            Sender.Tell(new InitializePubnubResponseMessage());
            Stash.ClearStash();
            logger.Info("[PubnubActor:HandleInitializePubnub] Initializeed Pubnub Actor");
        }
        private void HandlePubnubSubscribeNotification(SubscribePubnubChannel msg)
        {
            Stash.Stash();

            this.pubnub.Subscribe(msg.Channel);

            Stash.ClearStash();
            logger.Info($"[PubnubActor:HandlePubnubSubscribeNotification] Subscribe to channel: {msg.Channel}");
        }

        private void HandlePubnubUnsubscribeNotification(UnsubscribePubnubChannel msg)
        {
            Stash.Stash();

            this.pubnub.Unsubscribe(msg.Channel);

            Stash.ClearStash();
            logger.Info($"[PubnubActor:HandlePubnubUnsubscribeNotification] Unsubscribe from channel: {msg.Channel}");
        }

        protected override void PreRestart(Exception reason, object message)
        {
            Stash.Unstash();
            logger.Error(reason, "Actor is restarting");
            // The base call also invokes PostStop, so channels are unsubscribed on restart too.
            base.PreRestart(reason, message);
        }

        protected override void PostStop()
        {
            // Drops every channel subscription held by the helper when the actor stops.
            this.pubnub.UnsubscribeAll();
            base.PostStop();
        }
        private void MessageCallback(PubnubMessage msg)
        {
            // A message without a Method cannot be routed, so it is logged and dropped.
            if (string.IsNullOrEmpty(msg.Method))
            {
                logger.Warning("[PubnubActor:MessageCallback] Pubnub message with empty Method");
                return;
            }
            logger.Info($"[PubnubActor:MessageCallback] Pubnub message with Method :: {msg.Method}");
            // Args is cast to List<object>; any other runtime type throws InvalidCastException
            // inside the callback.
            ForwardMessageBase i = new ForwardMessage<List<object>>(msg.Method, (List<object>)msg.Args);
            // Telling Self queues the wrapped message in this actor's mailbox, so it is handled on
            // the actor thread.
            selfContext.Self.Tell(i);
        }
        private void StatusCallback(PubnubStatus status)
        {
            logger.Info("[PubnubActor:StatusCallback] Pubnub Status {0} :: {1}", string.Join(", ", status.ChannelList), status.StatusCode);
            // Status changes go out under the STATUS_CHANGED method and take the same forwarding
            // path as messages.
            ForwardMessageBase i = new ForwardMessage<PubnubStatus>(PubnubMessageType.STATUS_CHANGED, status);
            selfContext.Self.Tell(i);

        }
    }
}
