/*
 * macOS helper that sends every requested font through the base class's actor stream route, with
 * no per-font checks. It logs the batch before handing it on. Activation and deactivation differ
 * only in the log text and the activate flag.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.IpcMessage.Request;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;
using Quanero.Sync.Interface;

namespace Quanero.Sync.Helper.OsToDbConsistency
{
    public class OsToDbConsistencyHelperMac: OsToDbConsistencyHelperBase
    {
        private readonly ILogger<OsToDbConsistencyHelperMac> logger;

        public OsToDbConsistencyHelperMac(IJsonParser jsonParser , ILogger<OsToDbConsistencyHelperMac> logger) : base(jsonParser)
        {
            this.logger = logger;
        }

        public override Task ActivateFonts(IList<(string fontId, string fontPath)> fontIdAndPaths, IActorRef activationDeactivationActorRef, IActorRef fontIoIpcClientActorRef)
        {
            // An empty list returns an already-completed task. Nothing is logged and no message is
            // sent to the actor.
            if(!fontIdAndPaths.Any())
            {
                return Task.CompletedTask;
            }

            // Joining the tuples prints each entry with ValueTuple formatting, for example "(f1,
            // /Fonts/a.otf), (f2, /Fonts/b.otf)", so the Ids field also shows the paths.
            logger.LogInformation("Activating Fonts Count: {Count} Ids: {Ids}" , fontIdAndPaths.Count , string.Join(", " , fontIdAndPaths));

            return ActivateDeactivateFontsUsingStream(fontIdAndPaths , activationDeactivationActorRef , true);
        }

        public override Task DeactivateFonts(IList<(string fontId, string fontPath)> fontIdAndPaths, IActorRef activationDeactivationActorRef, IActorRef fontIoIpcClientActorRef)
        {
            if (!fontIdAndPaths.Any())
            {
                return Task.CompletedTask;
            }

            logger.LogInformation("Deactivating Fonts Count: {Count} Ids: {Ids}", fontIdAndPaths.Count, string.Join(", ", fontIdAndPaths));

            return ActivateDeactivateFontsUsingStream(fontIdAndPaths, activationDeactivationActorRef, false);
        }
    }
}
