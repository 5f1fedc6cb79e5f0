/*
 * Converts ActivateFonts and DeactivateFonts messages into pending FontActivationRequest records
 * and hands them all to the CRUD database actor in one create message. The sender then gets a
 * FontActivationDeactivationResponse that reports success or carries the exception. The handlers
 * are registered with ReceiveAsync, so the actor finishes one message, including the wait for the
 * database reply, before it takes the next. Each record gets a fresh GUID id. A missing activation
 * id falls back to the font MD5, and a missing user id falls back to the user id of the sync
 * context.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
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
            // Select is deferred, so requests are only built when the sequence is enumerated after
            // being passed on, and each enumeration would produce new ids and timestamps.
            var fontActivationRequests = message.FontActivationRequests.Select(CreateFontActivationRequest);
            await HandleFontActivationRequests(fontActivationRequests);
        }

        private async Task HandleDeactivateFonts(DeactivateFonts message)
        {
            var fontActivationRequests = message.DeactivateFontRequests.Select(CreateFontActivationRequest);
            await HandleFontActivationRequests(fontActivationRequests);
        }

        /// <summary>
        /// The database can fail in two ways: the Ask can throw, or the reply can carry an
        /// Exception. Rethrowing that Exception sends both into the same failure reply.
        /// </summary>
        private async Task HandleFontActivationRequests(IEnumerable<FontActivationRequest> fontActivationRequests)
        {
            try
            {
                var createMessage2 = new CreateFontActivationRequestsMessage(fontActivationRequests);
                var createResponse2 = await _crudDbActorRef.Ask<CreateFontActivationRequestsResponse>(createMessage2);
                if (createResponse2.Exception != null)
                {
                    throw createResponse2.Exception;
                }

                // Sender is still the original requester after the await because ReceiveAsync
                // keeps the actor context for the rest of the handler.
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

        /// <summary>
        /// Project activation type maps to ProjectSpecific scope and any other type maps to Global.
        /// Every request starts Pending with NoError, stage None and a priority derived from the
        /// request source.
        /// </summary>
        private FontActivationRequest CreateFontActivationRequest(ActivateFont activateFont)
        {
            var scope = activateFont.ActivationType == ActivationType.Project
                ? FontActivationScope.ProjectSpecific
                : FontActivationScope.Global;

            return new FontActivationRequest(
                id: Guid.NewGuid().ToString(),
                activationId: activateFont.ActivationId ?? activateFont.FontMd5,
                fontMd5: activateFont.FontMd5,
                source: activateFont.FontSource,
                action: FontRegistrationAction.Activate,
                scope: scope,
                status: RequestStatus.Pending,
                priority: activateFont.Source.ToPriority(),
                requestId: activateFont.CorrelationId,
                errCode: FontActivationRequestErrorCode.NoError,
                stage: FontActivationRequestStage.None,
                createdAt: DateTime.UtcNow,
                errMessage: string.Empty,
                activationType: activateFont.ActivationType,
                requestSource: activateFont.Source,
                psName: activateFont.PsName,
                styleId: activateFont.StyleId,
                userId: activateFont.UserId ?? _syncContext.UserId, // fallback
                activationContext: ActivationContextHelper.Create(activateFont.ActivationContext),
                activationContextUpdateMode: activateFont.ActivationContextUpdateMode
            );
        }

        /// <summary>
        /// Deactivation is always Global in both scope and type, whatever the message holds, and
        /// leaves the PostScript name and style id empty.
        /// </summary>
        private FontActivationRequest CreateFontActivationRequest(DeactivateFont deactivateFont)
        {
            return new FontActivationRequest(
                id: Guid.NewGuid().ToString(),
                activationId: deactivateFont.ActivationId ?? deactivateFont.FontMd5,
                fontMd5: deactivateFont.FontMd5,
                source: deactivateFont.FontSource,
                action: FontRegistrationAction.Deactivate,
                scope: FontActivationScope.Global,
                status: RequestStatus.Pending,
                priority: deactivateFont.Source.ToPriority(),
                requestId: deactivateFont.CorrelationId,
                errCode: FontActivationRequestErrorCode.NoError,
                stage: FontActivationRequestStage.None,
                createdAt: DateTime.UtcNow,
                errMessage: string.Empty,
                activationType: ActivationType.Global,
                requestSource: deactivateFont.Source,
                psName: "",
                styleId: "",
                userId: deactivateFont.UserId ?? _syncContext.UserId, // fallback
                activationContext: ActivationContextHelper.Create(deactivateFont.ActivationContext),
                activationContextUpdateMode: deactivateFont.ActivationContextUpdateMode
            );
        }
    }
}
