using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Newtonsoft.Json;
using Quanero.Client.Messages.Request;
using Quanero.Pubnub.Actor.Message.Request;
using Quanero.Pubnub.Actor.Message.Response;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace ObleZo.HLS.Actors.Service
{
    /// <summary>
    /// Answers the tray's RequestHealthStatus: asks the PubNub actor for its connection status and
    /// sends "ResponseHealthStatus" with {"Pubnub": {"IsHealthy", "StatusCode", "Error"}} through
    /// the IPC client.
    /// </summary>
    public class HealthSupervisor : ReceiveActor
    {
        private static readonly TimeSpan PubnubHealthTimeout = TimeSpan.FromSeconds(30);

        private readonly ILoggingAdapter logger = Context.GetLogger();
        private readonly IActorRef pubnubActor;
        private readonly IActorRef ipcClientActor;

        public HealthSupervisor(IActorRef pubnubActor, IActorRef ipcClientActor)
        {
            this.pubnubActor = pubnubActor;
            this.ipcClientActor = ipcClientActor;
            ReceiveAsync<RequestHealthStatus>(HandleRequestHealthStatus);
        }

        private async Task HandleRequestHealthStatus(RequestHealthStatus _)
        {
            object pubnubHealth;
            try
            {
                var response = await pubnubActor.Ask<ResponsePubnubHealth>(new RequestPubnubHealth(), PubnubHealthTimeout);
                pubnubHealth = new
                {
                    IsHealthy = response.Error == null && response.Status != null && !response.Status.Error,
                    StatusCode = response.Status?.StatusCode,
                    Error = response.Error?.Message ?? response.Status?.ErrorData?.Information
                };
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while checking Pubnub health");
                pubnubHealth = new { IsHealthy = false, StatusCode = (int?)null, Error = ex.Message };
            }
            ipcClientActor.Tell(new SendMessageToServer("ResponseHealthStatus",
                JsonConvert.SerializeObject(new { Pubnub = pubnubHealth })));
        }

        public static Props GetProps(ActorSystem system, IActorRef pubnubActor, IActorRef ipcClientActor) =>
            DependencyResolver.For(system).Props<HealthSupervisor>(pubnubActor, ipcClientActor);
    }
}
