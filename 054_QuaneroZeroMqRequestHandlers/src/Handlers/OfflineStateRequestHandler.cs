using System.Threading.Tasks;
using System;
using Akka.Actor;
using Akka.Event;
using Quanero.OfflineMode.Contracts.ActorMessages;
using Quanero.Pubnub.Contracts;
using Quanero.Pubnub.Contracts.ActorMessages;
using Quanero.Pubnub.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    /// <summary>
    /// Handles offline state requests and broadcasts offline state changes.
    /// This handler consolidates offline state management functionality.
    /// </summary>
    public class OfflineStateRequestHandler : BaseZeroMqHandler
    {
        /// <summary>
        /// Offline state service proxy for querying offline state.
        /// </summary>
        private readonly IActorRef _offlineStateActor;
        private readonly IActorRef _pubnubActor;
        private readonly IPubnub _pubnub;

        /// <summary>
        /// Current network status.
        /// </summary>
        private bool _isOnline = true;

        /// <summary>
        /// Time the network status was last modified.
        /// </summary>
        private DateTimeOffset _previousStateModifiedAt = DateTimeOffset.UtcNow;

        /// <summary>
        /// Current pubnub reachability status.
        /// </summary>
        private bool _isPubnubReachable = true;

        /// <summary>
        /// Initializes a new instance of OfflineStateRequestHandler.
        /// </summary>
        /// <param name="jsonParser">JSON parser for deserializing requests.</param>
        /// <param name="zeroMqClient">ZeroMQ client for sending responses and broadcasts.</param>
        /// <param name="offlineStateActor">The offline state reference for querying offline state.</param>
        public OfflineStateRequestHandler(
            IJsonParser jsonParser,
            IZeroMqClient zeroMqClient,
            IActorDependencyResolver actorDependencyResolver,
            IPubnub pubnub,
            IActorRef offlineStateActor) : base(jsonParser, zeroMqClient)
        {
            // Until the first GET_OFFLINE_STATE reply or change event, broadcasts report the field
            // defaults: online, reachable, and the time this handler was constructed.
            _offlineStateActor = offlineStateActor;
            _pubnubActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.PubnubMessageConsumer);
            _pubnub = pubnub;

            ReceiveAsync<ZeroMqMessageWrapper<ZeroMqGetOfflineStateRequest>>(HandleGetOfflineStateRequest);
            Receive<NetworkStatusChangedEvent>(HandleNetworkStatusChanged);
            ReceiveAsync<PubNubStatusChanged>(HandlePubNubStatusChanged);
        }

        /// <summary>
        /// Handles GET_OFFLINE_STATE request messages.
        /// </summary>
        /// <param name="wrapper">Message wrapper containing offline state request.</param>
        private async Task HandleGetOfflineStateRequest(ZeroMqMessageWrapper<ZeroMqGetOfflineStateRequest> wrapper)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get offline state", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                // Handle validation errors
                if (wrapper.ValidationException != null)
                {
                    // A request that failed validation gets an error reply without either service
                    // being queried. The finally block still runs after the return.
                    SendResponseToSender(
                        wrapper.Context,
                        ZeroMqResponseEvent.OfflineState,
                       new {
                            success = false,
                            error = wrapper.ValidationException.Message
                        });

                    Logger.Error(
                        "Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                        "Get offline state", DateTime.UtcNow, wrapper.ValidationException.Message, wrapper.Context.CorrelationId ?? "N/A");

                    return;
                }

                var response = await _offlineStateActor.Ask<GetNetworkStatusResponse>(new GetNetworkStatus());

                var isPure = await IsPubnubReachable();

                // The results are cached in the fields, so later broadcasts triggered by only one
                // kind of change still carry the other value from this query.
                _isOnline = response.IsOnline;
                _previousStateModifiedAt = response.PreviousStateModifiedAt;
                _isPubnubReachable = isPure;

                SendResponseToSender(
                    wrapper.Context,
                    ZeroMqResponseEvent.OfflineState,
                   new {
                        success = true,
                        isOnline = _isOnline,
                        isReachable = _isPubnubReachable,
                        previousStateModifiedAt = _previousStateModifiedAt,
                        lastUpdated = DateTimeOffset.UtcNow
                    });

                Logger.Info(
                    "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Get offline state", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex,
                    "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error handling GET_OFFLINE_STATE request - {Reason}, CorrelationId: {CorrelationId}",
                    "Get offline state", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");

                // The client sees only a fixed message here; the exception detail goes only to the
                // log.
                SendResponseToSender(
                    wrapper.Context,
                    ZeroMqResponseEvent.OfflineState,
                   new {
                        success = false,
                        error = "Failed to retrieve offline state"
                    });
            }
            finally
            {
                // Runs on every path, including the validation return and the error branch, so the
                // sender of the wrapper always receives true after the reply is sent.
                Sender.Tell(true);
            }
        }

        /// <summary>
        /// Handles network status changes and broadcasts them to all clients.
        /// </summary>
        /// <param name="msg">The offline state change message.</param>
        private void HandleNetworkStatusChanged(NetworkStatusChangedEvent msg)
        {
            // Reachability is not re-checked here; the broadcast pairs the new network state with
            // the last known PubNub value.
            _isOnline = msg.IsOnline;
            _previousStateModifiedAt = msg.PreviousStateModifiedAt;
            BroadcastOfflineStateChanged();
        }

        /// <summary>
        /// Handles PubNub status changes by refreshing reachability and broadcasting the state.
        /// </summary>
        /// <param name="msg">The PubNub status change message.</param>
        private async Task HandlePubNubStatusChanged(PubNubStatusChanged msg)
        {
            // The message content is not used. Reachability is queried again from the PubNub
            // client and broadcast with the cached network state.
            _isPubnubReachable = await IsPubnubReachable();
            BroadcastOfflineStateChanged();
        }

        private void BroadcastOfflineStateChanged()
        {
            // Every broadcast sends the full cached state plus the send time, not only the value
            // that changed.
            BroadcastEvent(
                ZeroMqBroadcastEvent.OfflineStateChanged,
                new
                {
                    isOnline = _isOnline,
                    isReachable = _isPubnubReachable,
                    previousStateModifiedAt = _previousStateModifiedAt,
                    timestamp = DateTimeOffset.UtcNow
                });
        }

        private async Task<bool> IsPubnubReachable()
        {
            return await _pubnub.CheckStatus().ConfigureAwait(false);
        }

        /// <summary>
        /// Called when the actor is starting up. Subscribes to offline state and PubNub status changes.
        /// </summary>
        protected override void PreStart()
        {
            base.PreStart();
            // Both subscriptions register Self so the services push changes to this actor.
            // PostStop removes the same two subscriptions.
            _offlineStateActor.Tell(new SubscribeToNetworkStatusChangedEvent(Self));
            _pubnubActor.Tell(new SubscribePubnubStatusChange(Self));
        }

        /// <summary>
        /// Called when the actor is stopping. Unsubscribes from all services.
        /// </summary>
        protected override void PostStop()
        {
            base.PostStop();
            _offlineStateActor.Tell(new UnsubscribeFromNetworkStatusChangedEvent(Self));
            _pubnubActor.Tell(new UnsubscribePubnubStatusChange(Self));
        }
    }
}
