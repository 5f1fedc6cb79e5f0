/*
 * Owns the UI and app setup workers, passes each Start on to both, and stops itself after two
 * SetupCompletion messages arrive. That stop is the Terminated message InitActor counts toward
 * shutting down the host. A failing worker is restarted on its own, at most five times in thirty
 * seconds.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using ObleZo.Actor.Core.Messages;
using ObleZo.HLS.Actors.Messages.Launcher;
using Quanero.Sharable.Common.Abstract;


namespace ObleZo.HLS.Actors.Launcher.Setup
{
    public class Supervisor : QuaneroSupervisorReceiveActor
    {

        public Supervisor()
        {
            // set up ui
            _uiSetupActor = CreateActor(UIWorkerActor.GetProps(Context.System), "SetupWorkerActor");
            _hlsSetupActor = CreateActor(AppSetupWorkerActor.GetProps(Context.System), "AppSetupWorkerActor");
            Receive<Start>(HandleStartMsg);
            Receive<SetupCompletion>(HandleSetupCompletion);
        }

        private void HandleSetupCompletion(SetupCompletion e)
        {
            _setupCompletedCount++;
            // The 2 matches the two workers, each of which sends one SetupCompletion per Start
            // from outside its try/catch, so the second arrival means both are done.
            if (_setupCompletedCount == 2)
            {
                Context.Stop(Self);
            }
        }

        private void HandleStartMsg(Start e)
        {
            _uiSetupActor.Tell(new Start());
            // Both workers run at the same time; neither waits for the other.
            _hlsSetupActor.Tell(new Start());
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

        protected override void PostStop()
        {
            base.PostStop();
        }

        public static Props GetProps(ActorSystem actorSystem)
        {
            return DependencyResolver.For(actorSystem).Props<Supervisor>();
        }

        #region private members

        private readonly IActorRef _uiSetupActor;
        private readonly IActorRef _hlsSetupActor;

        int _setupCompletedCount = 0;

        #endregion


    }
}
