/*
 * Answers installed-font and activation-status queries with the injected font manager. Results
 * always go to the parent actor, not to the sender. The supervisor creates this actor and forwards
 * both query types to it. The installed-fonts result is wrapped in an InstalledFontsResponse
 * holding the newly added fonts and the deleted paths.
 */
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIOActor;
using Quanero.Sharable.Common.DataModal.FontIO;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;
using System.Linq;
using Quanero.FontIO.Core.Interface;
using Akka.Actor;

namespace Quanero.FontIO.Actor
{
    public class InstalledFontsOperationActor : ReceiveActor
    {
        private readonly IFontManager fontManager;
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context);

        public InstalledFontsOperationActor(IFontManager fontManager)
        {
            this.fontManager = fontManager;
            Receive<FetchInstalledFontsRequest>(HandleFetchInstalledFontsRequest);
            Receive<FetchFontsActivationStatusRequest>(HandleFetchFontsActivationStatusRequest);
        }

        private void HandleFetchFontsActivationStatusRequest(FetchFontsActivationStatusRequest request)
        {
            logger.Info("[FontOperationActor:HandleFetchFontsActivationStatusRequest] Received Get fonts activation status Request");
            var result = fontManager.GetFontsActivationStatus(request.Paths);
            // The reply goes to Context.Parent, not Sender, so a forwarded request's original
            // sender never receives it directly.
            Context.Parent.Tell(result);
        }

        private void HandleFetchInstalledFontsRequest(FetchInstalledFontsRequest request)
        {
            logger.Info("[FontOperationActor:HandleGetInstalledFontsRequest] Received Get installed fonts Request");
            var result = fontManager.GetInstalledFonts(request.ExistingFonts);
            // Both result sequences are materialized with ToList, so the message carries concrete
            // lists and not deferred sequences.
            Context.Parent.Tell(new InstalledFontsResponse(result.NewAddedFonts.ToList<FetchInstalledFontsResponseItem>(), result.DeletedFontPaths.ToList<string>()));
        }

        #region Akka Configuration
        public static Props GetProps(ActorSystem actorSystem)
        {
            return DependencyResolver.For(actorSystem).Props<InstalledFontsOperationActor>();
        }
        #endregion
    }
}
