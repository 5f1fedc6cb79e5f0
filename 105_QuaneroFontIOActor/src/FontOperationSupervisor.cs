/*
 * Bridges font requests from the IPC side to two child actors and turns their replies into
 * serialized payloads for the IPC client actor. Activation and deactivation work goes to a
 * round-robin pool of FontOperationActor routees, which report back to this supervisor.
 * Installed-font and activation-status queries are forwarded to one InstalledFontsOperationActor,
 * whose answers arrive back here because it replies to its parent. Replies are JSON-serialized and
 * wrapped in IPC response messages. The installed-font list is sent in chunks of 100.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Client.Messages.Response;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIOActor;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;
using Akka.Routing;
using System;
using Akka.DependencyInjection;
using System.Linq;
using Quanero.Sharable.WrapperInterfaces;

namespace Quanero.FontIO.Actor
{
    public partial class FontOperationSupervisor : QuaneroSupervisorReceiveActor
    {
        private readonly IActorRef ipcClientActor;
        private readonly IActorRef fontOperationActor;
        private readonly IActorRef installedFontsActor;
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context);

        public FontOperationSupervisor(
            IAppConfigManager appConfigManager, IActionActorWrapper actorActionWrapper, IActorRef ipcClientActor)
        {
            this.ipcClientActor = ipcClientActor;
            var configOptions = appConfigManager.GetFontIOConfigOptions();
            // The configured pool size sets how many activation or deactivation requests can run
            // at once. The pool gets this supervisor's strategy, so this class decides how failing
            // routees are treated.
            Akka.Routing.RouterConfig serverRouter = new RoundRobinPool(configOptions.ActivationDeactivationParallelOperationsAllowed)
               .WithSupervisorStrategy(SupervisorStrategy());

            // Self is passed as the notify target, so every routee's response comes back to this
            // supervisor.
            fontOperationActor = actorActionWrapper.CreateActor(Context, FontOperationActor.GetProps(Context.System, Self)
                  .WithRouter(serverRouter), "FontOperationActor");

            installedFontsActor = actorActionWrapper.CreateActor(Context, InstalledFontsOperationActor.GetProps(Context.System), 
                "InstalledFontsOperationActor");

            // Both children are watched as critical. What happens when one stops is decided by
            // WatchCriticalActor.
            WatchCriticalActor(fontOperationActor);
            WatchCriticalActor(installedFontsActor);

            // This runs only after both children exist and are watched.
            HandleMessages();
        }

        private void HandleFetchFontsActivationStatusResponse(Quanero.Sharable.Common.DataModal.FontIO.FetchFontsActivationStatusResponse response)
        {
            var payload = JsonHelper.Serialize(response);
            ipcClientActor.Tell(new LocalFontStateChangedResponse(payload));
        }

        private void HandleFetchFontsActivationStatusRequest(FetchFontsActivationStatusRequest request)
        {
            // Forward keeps the original sender, but the child replies to its parent, so the
            // answer comes back here.
            installedFontsActor.Forward(request);
        }

        private void HandleDeactivateAllObleZoResponse(DeactivateAllObleZoResponse response)
        {
            var payload = JsonHelper.Serialize(response);
            ipcClientActor.Tell(new DeactivateAllObleZotatusResponse(payload));
        }

        private void HandleFetchInstalledFontsRequest(FetchInstalledFontsRequest request)
        {
            installedFontsActor.Forward(request);
        }

        private void HandleInstalledFontsResponse(InstalledFontsResponse response)
        {
            try
            {
                bool hasMoreElements = true;
                const int DataChunkSize = 100;
                int numberOfItemPerRequest = 1;

                do
                {
                    // Chunk n starts at (n-1)*100. For example, 250 fonts give chunks at offsets
                    // 0, 100 and 200, with sizes 100, 100 and 50. hasMoreElements turns false only
                    // on the third chunk, because 300 < 250 fails. Exactly 100 fonts give one
                    // chunk, and an empty list still sends one message with no items.
                    int offset = (numberOfItemPerRequest - 1) * DataChunkSize;

                    var responseData = response.InstalledFonts.Skip(offset).Take(DataChunkSize);
                    hasMoreElements = (numberOfItemPerRequest * DataChunkSize) < response.InstalledFonts.Count();

                    // DeletedFontPaths is repeated in every chunk, not only the first.
                    var installedFonts = new Quanero.Sharable.Common.DataModal.FontIO.FetchInstalledFontsInfoResponse(
                        response.DeletedFontPaths, responseData.ToList<Quanero.Sharable.Common.DataModal.FontIO.FetchInstalledFontsResponseItem>(),
                        hasMoreElements);
                    var payload = JsonHelper.Serialize((installedFonts));
                    ipcClientActor.Tell(new InstalledFontsStatusResponse(payload));
                    numberOfItemPerRequest++;
                }
                while (hasMoreElements);
            }
            catch (Exception x)
            {
                logger.Error(x, "Error in HandleInstalledFontsResponse");
                // On any failure an empty-string payload is sent. Chunks that went out before the
                // failure stay sent.
                ipcClientActor.Tell(new InstalledFontsStatusResponse(string.Empty));
            }
        }      

        private void HandleFontOperationResponseMessage(FontActivationResponse response)
        {
            var payload = JsonHelper.Serialize(response);
            ipcClientActor.Tell(new FontOperationStatusResponse(payload));
        }

        #region Akka Configuration
        public static Props GetProps(ActorSystem actorSystem, IActorRef ipcClientActor)
        {
            return DependencyResolver.For(actorSystem).Props<FontOperationSupervisor>(ipcClientActor);
        }
        #endregion
    }
}
