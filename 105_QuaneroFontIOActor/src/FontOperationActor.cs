/*
 * Carries out font activation, deactivation and bulk ObleZo removal through the injected font
 * manager. Each outcome goes as a message to a fixed notify actor, not to the sender. Every
 * handler logs that a request arrived, calls the manager and tells the notify actor the result.
 * Activation and deactivation replies also carry the request's id so the receiver can match them.
 */
using Quanero.FontIO.Core.Interface;
using Akka.Event;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIOActor;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;
using Akka.Actor;
using Akka.DependencyInjection;
using System.Linq;

namespace Quanero.FontIO.Actor
{
    public class FontOperationActor : ReceiveActor
    {
        private readonly IFontManager fontManager;
        private readonly IFontFormatHelper fontFormatHelper;
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context);
        /// <summary>
        /// Every response goes here. It is set once at construction, so replies never depend on
        /// Sender.
        /// </summary>
        private readonly IActorRef actorToNotify;

        public FontOperationActor(IFontManager fontManager, IFontFormatHelper fontFormatHelper, IActorRef actorToNotify)
        {
            this.fontManager = fontManager;
            this.fontFormatHelper = fontFormatHelper;
            this.actorToNotify = actorToNotify;

            Receive<ActivateFontsRequest>(HandleActivateFontsRequest);
            Receive<DeactivateFontsRequest>(HandleDeactivateFontsRequest);
            Receive<DeactivateAllObleZoRequest>(HandleDeactivateAllObleZoRequest);
        }

        private void HandleDeactivateAllObleZoRequest(DeactivateAllObleZoRequest request)
        {
            logger.Info("[FontOperationActor:HandleDeactivateAllObleZoRequest] Received deactivate all oblezo Request");
            try
            {
                // Success is reported only when the returned collection is empty, so three
                // leftover entries give false. Any exception also gives false and is not logged.
                var result = fontManager.UninstallAllObleZo();
                actorToNotify.Tell(new DeactivateAllObleZoResponse(result.Count==0));
            }
            catch (System.Exception)
            {
                actorToNotify.Tell(new DeactivateAllObleZoResponse(false));
            }
        }

        private void HandleDeactivateFontsRequest(DeactivateFontsRequest request)
        {
            logger.Info("[FontOperationActor:HandleDeactivateFontsRequest] Received Deactivate Font Request");
            // No exception is caught here, so a failure goes to whatever supervisor strategy
            // governs this actor.
            var result = fontManager.DeactivateFonts(request.Assets);
            PrintError(result);
            actorToNotify.Tell(new FontActivationResponse(result, request.RequestId));
        }

        private void HandleActivateFontsRequest(ActivateFontsRequest request)
        {
            logger.Info("[FontOperationActor:HandleDeactivateFontsRequest] Received Activate Font Request");
            // Unsupported files are only counted in the error log. The full asset list, including
            // them, still goes to ActivateFonts below.
            var invalidFormatFiles = fontFormatHelper.GetUnsupportedFormatFiles(request.Assets);
            if (invalidFormatFiles.Any())
            {
                logger.Error("[FontOperationActor:HandleDeactivateFontsRequest] {0} font files have not supported font formats.",
                    invalidFormatFiles.Count());
            }
            var result = fontManager.ActivateFonts(request.Assets);

            PrintError(result);
            actorToNotify.Tell(new FontActivationResponse(result, request.RequestId));
        }

        /// <summary>
        /// Each asset whose message is non-empty is logged as an error. Assets with a null or empty
        /// message are skipped.
        /// </summary>
        private void PrintError(System.Collections.Generic.IList<Quanero.Sharable.Common.DataModal.FontIO.FontActivationResponseAsset> assets)
        {
            foreach (var result in assets)
            {
                if (!string.IsNullOrEmpty(result.Message))
                {
                    logger.Error(result.Message);
                }
            }
        }

        #region Akka Configuration
        public static Props GetProps(ActorSystem actorSystem, IActorRef actorToNotify)
        {
            // The DI container resolves the manager and format helper. actorToNotify is the only
            // argument supplied by hand.
            return DependencyResolver.For(actorSystem).Props<FontOperationActor>(actorToNotify);
        }
        #endregion
    }
}
