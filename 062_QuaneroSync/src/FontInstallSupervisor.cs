/*
 * Supervises one FontInstallActor child and tracks installation state with Become, moving between
 * Idle, Installing and WaitingToStartInstallation. Starting a run tells the parent it began, then
 * sends the child a StartFontInstallationMessage carrying the CancellationToken given at
 * construction. Each ResponseInstallFinish from the child is forwarded to the parent as
 * ResponseFontInstallationFinish with its processed count. A finish handled in the waiting state
 * reports that run and immediately starts another.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Action = System.Action;
using Akka.Pattern;
using Akka.Util;
using Akka.Event;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;
using System.Threading;

namespace Quanero.Sync
{
  public partial class FontInstallSupervisor : QuaneroSupervisorReceiveActor
  {
    private readonly IActorRef fontInstallWorker;
    /// <summary>
    /// One token serves every run; once it is cancelled, each later StartFontInstallationMessage
    /// carries an already-cancelled token.
    /// </summary>
    private readonly CancellationToken token;
    private readonly ILoggingAdapter logger = Context.GetLogger();

    public FontInstallSupervisor(IActorRef dbActorRef, IActorRef graphQlActor, IActorRef downloadActor,
      IActorRef fontIOIpcClientActorRef, IActorRef activationDeactivationActorRef,IActorRef analyticsSupervisorActorRef,IActorRef fileIOActor,
      string appDataPath, string globalUserId,CancellationToken token)
    {
      this.token = token;
      Props props = FontInstallActor.GetProps(Context.System, dbActorRef, graphQlActor,
        downloadActor, fontIOIpcClientActorRef, activationDeactivationActorRef,analyticsSupervisorActorRef,fileIOActor, appDataPath, globalUserId);
      // The worker is created once and reused for every installation run.
      fontInstallWorker = CreateActor(props, "FontInstallWorker");
      Become(Idle);
    }

    void Ignore(StartFontInstallation msg)
    {
      logger.Info("Ignoring Stream Start Message");
    }

    /// <summary>
    /// The object parameter is not read, so this can serve as a handler for any message and be
    /// called directly from HandleInstallFinishWhileWaiting.
    /// </summary>
    void StartInstallation(object a)
    {
      Context.Parent.Tell(new ResponseFontInstallationStart());
      fontInstallWorker.Tell(new StartFontInstallationMessage(token));
      Become(Installing);
    }

    void HandleInstallFinish(ResponseInstallFinish msg)
    {
      Context.Parent.Tell(new ResponseFontInstallationFinish(msg.ProcessedFontsCount));
      Become(Idle);
    }

    void HandleInstallFinishWhileWaiting(ResponseInstallFinish msg)
    {
      Context.Parent.Tell(new ResponseFontInstallationFinish(msg.ProcessedFontsCount));
      StartInstallation(msg);
    }

    /// <summary>
    /// Only the behaviour changes; the worker is not told anything, so the current run carries on.
    /// </summary>
    void MoveToWaitingToStartInstallation(object a)
    {
      Become(WaitingToStartInstallation);
    }

    public static Props GetProps(ActorSystem actorSystem, IActorRef dbActorRef, IActorRef graphQlActor,
      IActorRef downloadActor, IActorRef fontIOIpcClientActorRef, IActorRef activationDeactivationActorRef,IActorRef  analyticsSupervisorActorRef, IActorRef fileIOActor,
      string appDataPath, string globalUserId,CancellationToken token)
    {
      return (DependencyResolver.For(actorSystem)).Props<FontInstallSupervisor>(dbActorRef, graphQlActor, downloadActor,
        fontIOIpcClientActorRef, activationDeactivationActorRef, analyticsSupervisorActorRef, fileIOActor,appDataPath, globalUserId,token);
    }
  }
}
