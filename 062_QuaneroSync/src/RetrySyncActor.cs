/*
 * Forwards retry requests to the database actor: each ResetFailedFontsJobState received makes it
 * send a new one that carries the retry count from the sync settings, without waiting for a reply.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Asset;
using Quanero.Sync.Interface;
using Quanero.Sync.Messages.Request;

using Quanero.Sync.Messages.Response;

namespace Quanero.Sync;

public class RetrySyncActor : ReceiveActor
{
    private readonly ILoggingAdapter logger = Logging.GetLogger(Context);
    private readonly IActorRef crudDbActor;
    private readonly ISyncSetting syncSetting;

    public RetrySyncActor(IActorRef crudDbActor, ISyncSetting syncSetting)
    {
        this.crudDbActor = crudDbActor;
        this.syncSetting = syncSetting;
        Receive<ResetFailedFontsJobState>(HandleResetFailedFontsJobStateRequest);
    }

    private void HandleResetFailedFontsJobStateRequest(ResetFailedFontsJobState _)
    {
        try
        {
            // The incoming message's contents are not read. Tell does not wait, so the catch
            // covers only errors raised while building or sending the request.
            crudDbActor.Tell(new ResetFailedFontsJobState(retryCount: syncSetting.RetryCount));
        }
        catch (Exception e)
        {
            logger.Error(e, "RetrySyncActor: Exception while sending reset failed fonts job state request");
        }
    }

    public static Props GetProps(ActorSystem actorSystem, IActorRef crudDbActor)
    { 
      // The container supplies ISyncSetting, and the database actor is passed explicitly.
      return DependencyResolver.For(actorSystem).Props<RetrySyncActor>(crudDbActor);
        
    }
}
