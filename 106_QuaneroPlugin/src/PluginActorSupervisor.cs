/*
 * Creates the plugin action actor as its only child and forwards fetch and update requests to it
 * unchanged, so the original sender is kept. The child is watched, so when it stops the supervisor
 * stops itself too.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Client.Messages.Request;
using Quanero.IpcClient.Interface;
using Quanero.Plugin.Messages;
namespace Quanero.Plugin
{
    public class PluginActorSupervisor : ReceiveActor
    {
        private readonly ILoggingAdapter logger = Context.GetLogger();

        private IActorRef pluginActionActor;

        public PluginActorSupervisor(IMFEPClient mfepClient, IActorRef ipcClientActor)
        {

            //Create PluginActor
            this.pluginActionActor = Context.ActorOf(PluginActionActor.GetProps(Context.System, mfepClient, ipcClientActor), "PluginActionActorInstance");
            Context.Watch(pluginActionActor);
            pluginActionActor.Tell(new Initializing());
            Receive<UpdatePluginStatusRequestData>(msg => pluginActionActor.Forward(msg));
            Receive<FetchPluginStatusRequest>(msg => pluginActionActor.Forward(msg));
            Receive<Terminated>(HandleTerminatedMessage);
            Receive<Initializing>(ProcessPluginMessage);
        }

        private void ProcessPluginMessage(Initializing initilizing)
        {
            logger.Info("Plugin actor supervisor started");
        }

        private void HandleTerminatedMessage(Terminated p)
        {
            Context.Stop(Self);
        }


        /// <summary>
        /// If an actor throws an exception, restart it 5 times in 30 seconds
        /// </summary>
        protected override SupervisorStrategy SupervisorStrategy()
        {
            // Any exception restarts only the failing child; more than five restarts within thirty
            // seconds stops it, and the Watch turns that into a Terminated message.
            return new OneForOneStrategy(maxNrOfRetries: 5, withinTimeRange: TimeSpan.FromSeconds(30),localOnlyDecider: ex =>
                Directive.Restart);
        }

        protected override void PostStop()
        {
            // Stops watching the child before the base shutdown runs.
            Context.Unwatch(pluginActionActor);
            base.PostStop();
        }


        public static Props GetProps(ActorSystem actorSystem, IMFEPClient mfepClient, IActorRef ipcClientActor)
        {
            return DependencyResolver.For(actorSystem).Props<PluginActorSupervisor>(mfepClient, ipcClientActor);
        }
    }
}
