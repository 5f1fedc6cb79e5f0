using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Newtonsoft.Json;
using Quanero.Client.Messages.Request;
using Quanero.Pubnub.Actor.Message.Request;
using Quanero.Pubnub.Actor.Message.Response;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;
using ObleZo.HLS.Actors.Messages.Service.Response;

namespace ObleZo.HLS.Actors.Service
{
    /// <summary>
    /// Answers the tray's RequestHealthStatus: asks the PubNub actor for its connection status and
    /// sends "ResponseHealthStatus" with {"Pubnub": {"IsHealthy", "StatusCode", "Error"}} through
    /// the IPC client; RequestNetworkStatus gets the same check as "ResponseNetworkStatus"
    /// ({"IsPubnubReachable"}).
    /// </summary>
    public class HealthSupervisor : ReceiveActor
    {
        /// <summary>
        /// The Ask waits at most this long. On timeout it throws, so the check reports unhealthy
        /// with the exception's message and no status code.
        /// </summary>
        private static readonly TimeSpan PubnubHealthTimeout = TimeSpan.FromSeconds(30);

        private readonly ILoggingAdapter logger = Context.GetLogger();
        private readonly IActorRef pubnubActor;
        private readonly IActorRef ipcClientActor;

        public HealthSupervisor(IActorRef pubnubActor, IActorRef ipcClientActor)
        {
            this.pubnubActor = pubnubActor;
            this.ipcClientActor = ipcClientActor;
            ReceiveAsync<RequestHealthStatus>(HandleRequestHealthStatus);
            ReceiveAsync<RequestNetworkStatus>(HandleRequestNetworkStatus);
        }

        /// <summary>
        /// ReceiveAsync holds the mailbox until the await finishes. A slow PubNub actor therefore
        /// delays the next health or network request by up to the timeout.
        /// </summary>
        private async Task HandleRequestNetworkStatus(RequestNetworkStatus _)
        {
            var pubnubHealth = await CheckPubnubHealth();
            ipcClientActor.Tell(new SendMessageToServer("ResponseNetworkStatus",
                JsonConvert.SerializeObject(new ResponseNetworkStatus(pubnubHealth.IsHealthy))));
        }

        private async Task HandleRequestHealthStatus(RequestHealthStatus _)
        {
            var pubnubHealth = await CheckPubnubHealth();
            ipcClientActor.Tell(new SendMessageToServer("ResponseHealthStatus",
                JsonConvert.SerializeObject(new { Pubnub = pubnubHealth })));
        }

        /// <summary>
        /// Healthy only when the reply carries no error and has a status that is not itself an
        /// error, so a missing status counts as unhealthy. The error text prefers the reply's error
        /// over the status's error information. Any exception gives unhealthy.
        /// </summary>
        private async Task<PubnubHealth> CheckPubnubHealth()
        {
            try
            {
                var response = await pubnubActor.Ask<ResponsePubnubHealth>(new RequestPubnubHealth(), PubnubHealthTimeout);
                return new PubnubHealth(response.Error == null && response.Status != null && !response.Status.Error,
                    response.Status?.StatusCode,
                    response.Error?.Message ?? response.Status?.ErrorData?.Information);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while checking Pubnub health");
                return new PubnubHealth(false, null, ex.Message);
            }
        }

        /// <summary>
        /// Serialized as the "Pubnub" object, so these property names are the JSON keys the tray
        /// reads.
        /// </summary>
        private sealed record PubnubHealth(bool IsHealthy, int? StatusCode, string Error);

        public static Props GetProps(ActorSystem system, IActorRef pubnubActor, IActorRef ipcClientActor) =>
            DependencyResolver.For(system).Props<HealthSupervisor>(pubnubActor, ipcClientActor);
    }
}
