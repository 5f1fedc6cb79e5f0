using Akka.Actor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIOActor;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;

namespace Quanero.FontIO.Actor
{
    public partial class FontOperationSupervisor
    {
        /// <summary>
        /// Requests go to the worker that serves them; results from the workers go out to the client
        /// through the handlers above.
        /// </summary>
        private void HandleMessages()
        {
            // Forward keeps the original requester as the worker's Sender.
            Receive<ActivateFontsRequest>(request => fontOperationActor.Forward(request));
            Receive<DeactivateFontsRequest>(request => fontOperationActor.Forward(request));
            Receive<DeactivateAllObleZoRequest>(request => fontOperationActor.Forward(request));
            // The fetch requests go through their own handlers instead of a plain Forward.
            Receive<FetchInstalledFontsRequest>(HandleFetchInstalledFontsRequest);
            Receive<FetchFontsActivationStatusRequest>(HandleFetchFontsActivationStatusRequest);

            // Worker results come back here and are passed to the client by these handlers.
            Receive<FontActivationResponse>(HandleFontOperationResponseMessage);
            Receive<DeactivateAllObleZoResponse>(HandleDeactivateAllObleZoResponse);
            Receive<InstalledFontsResponse>(HandleInstalledFontsResponse);
            Receive<Quanero.Sharable.Common.DataModal.FontIO.FetchFontsActivationStatusResponse>(HandleFetchFontsActivationStatusResponse);
        }
    }
}
