using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontDownload.Contracts.Enums;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Quanero.Sync.Actors
{
    /// <summary>
    /// Converts activation and deactivation messages into stored request records. Every message
    /// gets a FontActivationDeactivationResponse sent to its sender.
    /// </summary>
    public class FontActivationDeactivationRequestWorker : ReceiveActor
    {
        private readonly IActorRef _crudDbActorRef;
        private readonly ISyncContext _syncContext;
        private readonly ILoggingAdapter _logger = Akka.Event.Logging.GetLogger(Context);

        public FontActivationDeactivationRequestWorker(IActorDependencyResolver actorDependencyResolver, ISyncContext syncContext)
        {
            _crudDbActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDb);
            _syncContext = syncContext;

            ReceiveAsync<ActivateFonts>(HandleActivateFonts);
            ReceiveAsync<DeactivateFonts>(HandleDeactivateFonts);
        }

        private async Task HandleActivateFonts(ActivateFonts message)
        {
            var fontActivationRequests = message.FontActivationRequests.Select(CreateFontActivationRequest);
            await HandleFontActivationRequests(fontActivationRequests);
        }

        private async Task HandleDeactivateFonts(DeactivateFonts message)
        {
            var fontActivationRequests = message.DeactivateFontRequests.Select(CreateFontActivationRequest);
            await HandleFontActivationRequests(fontActivationRequests);
        }

        private async Task HandleFontActivationRequests(IEnumerable<FontActivationRequest> fontActivationRequests)
        {
            try
            {
                var createMessage2 = new CreateFontActivationRequestsMessage(fontActivationRequests);
                // ReceiveAsync holds further messages until this completes, so Sender still refers
                // to the original requester after the await.
                var createResponse2 = await _crudDbActorRef.Ask<CreateFontActivationRequestsResponse>(createMessage2);
                if (createResponse2.Exception != null)
                {
                    // A failure reported inside the response is rethrown so it takes the same
                    // failure-reply path as an Ask exception.
                    throw createResponse2.Exception;
                }

                Sender.Tell(new FontActivationDeactivationResponse() { Success = true });
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error handling font activation requests");
                Sender.Tell(new FontActivationDeactivationResponse()
                {
                    Success = false,
                    Exception = ex
                });
            }
        }

        private FontActivationRequest CreateFontActivationRequest(ActivateFont activateFont)
        {
            // Only the Project activation type is stored as project-specific. Every other type is
            // global.
            var scope = activateFont.ActivationType == ActivationType.Project
                ? FontActivationScope.ProjectSpecific
                : FontActivationScope.Global;

            return new FontActivationRequest(
                activateFont.ActivationId ?? activateFont.FontMd5,
                activateFont.FontMd5,
                activateFont.FontSource,
                FontRegistrationAction.Activate,
                scope,
                RequestStatus.NotProcessed,
                activateFont.Source.ToPriority(),
                activateFont.CorrelationId,
                FontActivationRequestErrorCode.NoError,
                FontActivationRequestStage.None,
                null,
                activateFont.ActivationType,
                activateFont.Source,
                null,
                activateFont.PsName,
                activateFont.StyleId,
                activateFont.UserId ?? _syncContext.UserId, // fallback
                ActivationContextHelper.Create(activateFont.ActivationContext),
                activateFont.ActivationContextUpdateMode
            );
        }

        private FontActivationRequest CreateFontActivationRequest(DeactivateFont deactivateFont)
        {
            // Deactivations are always global. The two name slots used for PsName and StyleId on
            // activation are stored as empty strings.
            return new FontActivationRequest(
                 deactivateFont.ActivationId ?? deactivateFont.FontMd5,
                deactivateFont.FontMd5,
                deactivateFont.FontSource,
                FontRegistrationAction.Deactivate,
                FontActivationScope.Global,
                RequestStatus.NotProcessed,
                deactivateFont.Source.ToPriority(),
                deactivateFont.CorrelationId,
                FontActivationRequestErrorCode.NoError,
                FontActivationRequestStage.None,
                null,
                ActivationType.Global,
                deactivateFont.Source,
                null,
                "",
                "",
                deactivateFont.UserId ?? _syncContext.UserId, // fallback
                ActivationContextHelper.Create(deactivateFont.ActivationContext),
                deactivateFont.ActivationContextUpdateMode
            );
        }
    }
}
