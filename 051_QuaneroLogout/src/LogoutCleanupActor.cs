/*
 * Cleans up imported fonts on request. It asks the database actor for the imported fonts, has the
 * file-delete actor remove their downloaded files, and then asks the database to delete all
 * assets. The sender gets a CleanupFontsResponse, which is false when either database call reports
 * an error and otherwise carries the outcome of the file deletion.
 */
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Actor.Message.RequestMessage.FileDeleteActor;
using Quanero.Actor.Message.ResponseMessage.FileDeleteActor;
using Quanero.Logout.Messages.Request;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.DataModal.Database;

namespace Quanero.Logout
{
    public class LogoutCleanupActor : ReceiveActor
    {
        private readonly  IActorRef           dbActorRef;
        private readonly  IActorRef           deleteFileActorRef;
        private readonly ILoggingAdapter        logger                 = Context.GetLogger();

        public LogoutCleanupActor(IActorRef dbActorRef,  IActorRef deleteFileActorRef)
        {
            this.dbActorRef               = dbActorRef;
            this.deleteFileActorRef       = deleteFileActorRef;
            ReceiveAsync<CleanupFontsRequest>(HandleCleanupFontsRequest);
        }

        private async Task HandleCleanupFontsRequest(CleanupFontsRequest message)
        {
            logger.Info($"[HandleCleanupFontsRequest] HandleCleanupFontsRequest received");
            
            // Stays true when there are no imported fonts, so an empty list reports Success
            // true.
            var deleteFilesSuccess = true;
            
            // A database error here ends the handler before any file or asset is deleted.
            var privateFontsResponse = await dbActorRef.Ask<ResponseImportedFonts>(new RequestImportedFonts());
            if (privateFontsResponse.Error != null)
            {
                logger.Error($"[HandleCleanupFontsRequest] Error occurred while getting private fonts: {privateFontsResponse.Error}");
                Sender.Tell(new CleanupFontsResponse(false));
                return;
            }
            
            logger.Info($"[HandleCleanupFontsRequest] Private fonts count: {privateFontsResponse.List.Count}");
            
            if (privateFontsResponse.List.Any())
            {
                // Every font's DownloadPath goes into one request, and the reply's Success becomes
                // the result.
                var response = await deleteFileActorRef.Ask<DeleteFilesResponse>(new DeleteFilesRequest(privateFontsResponse.List.Select(x => x.DownloadPath).ToList()));
                deleteFilesSuccess = response.Success;
            }

            // Asset deletion runs even when file deletion failed; that failure still shows up in
            // the final reply.
            var deleteAllAssetResponse = await dbActorRef.Ask<DeleteAllAssetResponse>(new DeleteAllAssetRequest());
            if (deleteAllAssetResponse.Error != null)
            {
                logger.Error($"[HandleCleanupFontsRequest] Error occurred while deleting all assets: {deleteAllAssetResponse.Error}");
                Sender.Tell(new CleanupFontsResponse(false));
                return;
            }
            
            // Reaching here means both database calls succeeded, so only the file deletion decides
            // the result.
            Sender.Tell(new CleanupFontsResponse(deleteFilesSuccess));
        }

        public static Props GetProps(ActorSystem     actorSystem,
                                      IActorRef        dbActorRef, 
                                      IActorRef        deleteFileActorRef) =>
            DependencyResolver.For(actorSystem).Props<LogoutCleanupActor>(dbActorRef, deleteFileActorRef);

    }

    /// <summary>
    /// The reply to CleanupFontsRequest; Success is false on any database error or on a failed file
    /// deletion.
    /// </summary>
    public class CleanupFontsResponse
    {
        public bool Success { get; }

        public CleanupFontsResponse(bool success)
        {
            Success = success;
        }
    }
}
