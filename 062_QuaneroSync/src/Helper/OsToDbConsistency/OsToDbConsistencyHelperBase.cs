/*
 * Shared base for the platform helpers that turn a list of font id and path pairs into OS
 * activation or deactivation requests. It offers two routes. The stream route posts a single
 * message to the activation/deactivation actor and returns at once. The font IO route serializes a
 * request with the JSON parser and awaits the IPC client actor's reply. Subclasses implement
 * ActivateFonts and DeactivateFonts and choose which route each font takes. The only state is the
 * parser passed in through the constructor.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.DataModal.Sync;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;
using Quanero.Sync.Enums;
using Quanero.Sync.Interface;
using Quanero.Sync.Model;
using System;
using System.Collections.Generic;

namespace Quanero.Sync.Helper.OsToDbConsistency
{


    public abstract class OsToDbConsistencyHelperBase : IOsToDbConsistencyHelper
    {
        private readonly IJsonParser jsonParser;
        protected OsToDbConsistencyHelperBase(IJsonParser jsonParser)
        {
            this.jsonParser = jsonParser;
        }
        public abstract Task ActivateFonts(IList<(string fontId, string fontPath)> fontIdAndPaths, IActorRef activationDeactivationActorRef, IActorRef fontIoIpcClientActorRef);
        public abstract Task DeactivateFonts(IList<(string fontId, string fontPath)> fontIdAndPaths, IActorRef activationDeactivationActorRef, IActorRef fontIoIpcClientActorRef);
        /// <summary>
        /// Fire-and-forget route. Only the font id and the chosen action reach the actor, and the
        /// path is dropped. Tell returns before the actor handles the message, so the completed
        /// task only means the request was queued. An empty list still sends a request holding an
        /// empty list, so callers check for emptiness first.
        /// </summary>
        protected static Task ActivateDeactivateFontsUsingStream(IList<(string fontId, string fontPath)> fontIdAndPaths, IActorRef activationDeactivationActorRef, bool activate)
        {
            var action = activate ? CLIENT_ASSET_ACTIONS.ACTIVATE : CLIENT_ASSET_ACTIONS.DEACTIVATE;

            var processingRequestList = fontIdAndPaths.Select(x => new FontDataForProcessingForActivationAndDeactivation(x.fontId, action)).ToList();

            activationDeactivationActorRef.Tell(new FontActivationDeactivationRequest(processingRequestList));

            return Task.CompletedTask;
        }

        /// <summary>
        /// Each asset carries the id, the path and an empty third field. A new GUID string is made
        /// for every call. The same serialized payload is wrapped in either an activation or a
        /// deactivation message, and the call awaits a FontIOMessageResponse whose content is not
        /// read here.
        /// </summary>
        protected async Task ActivateDeactivateFontsUsingFontIo(IList<(string fontId, string fontPath)> fontIdAndPaths, IActorRef fontIoIpcClientActorRef, bool activate)
        {
            var actiationOPerationAsset = fontIdAndPaths
                .Select(x => new FontOperationAsset(x.fontId, x.fontPath, string.Empty))
                .ToList();

            var activateFontsRequest = new ActivateFontsRequest(actiationOPerationAsset, Guid.NewGuid().ToString());

            var messageContent = jsonParser.Serialize(activateFontsRequest);

            if (activate)
            {
                await fontIoIpcClientActorRef.Ask<FontIOMessageResponse>(new FontsActivationRequestToFontIo(messageContent));
            }
            else
            {
                await fontIoIpcClientActorRef.Ask<FontIOMessageResponse>(new FontsDeactivationRequestToFontIo(messageContent));
            }

        }


    }
}
