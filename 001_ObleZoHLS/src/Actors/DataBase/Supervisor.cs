/*
 * Creates a child actor from VersionDB's props named "VersionDbActor", answers each Init with
 * true, and restarts any failing child on its own, up to five times within thirty seconds.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using ObleZo.HLS.Actors.Messages;

namespace ObleZo.HLS.Actors.DataBase
{
    public class Supervisor : ReceiveActor
    {

        public Supervisor()
        {
            var dbActor = Context.ActorOf(VersionDB.GetProps(Context.System), "VersionDbActor");
            Receive<Messages.Init>(HandleInit);
        }

        private void HandleInit(Messages.Init e)
        {
            // The reply value is not checked; InitActor awaits it only to know the database side
            // has been set up.
            Sender.Tell(true);
        }

        protected override SupervisorStrategy SupervisorStrategy()
        {
            return new OneForOneStrategy(
                maxNrOfRetries: 5,
                withinTimeRange: TimeSpan.FromSeconds(30),
                localOnlyDecider: ex =>
                {
                    return Directive.Restart;
                });
        }

        public static Props GetProps(ActorSystem actorSystem)
        {
            return DependencyResolver.For(actorSystem).Props<Supervisor>();
        }
    }
}
