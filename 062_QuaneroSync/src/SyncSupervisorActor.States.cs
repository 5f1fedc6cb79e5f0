using Akka.Actor;
using Akka.Event;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.InstalledFontsInfo;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Sharable.Common.Message;
using Quanero.Sync.Messages.Request;

namespace Quanero.Sync;

public partial class SyncSupervisorActor
{
    /// <summary>
    /// After StartSync: the children run, their results go to the handlers above and what the
    /// client must see goes on to the parent.
    /// </summary>
    private void Syncing()
    {
        ReceiveAsync<StopSync>(HandleStopSync);
        Receive<RefreshSync>(HandleRefreshSync);
        Receive<StartDelta>(HandleStartDeltaSync);
        ReceiveAsync<RequestAssetsState>(HandleAssetsStateRequest);
        ReceiveAsync<FontActivationDeactivationRequest>(HandleFontActivationDeactivationRequestAsync);
        ReceiveAsync<ForwardMessage<AssetDetailChange>>(HandleAssetDetailChangeAsync);
        Receive<ResponseFontInstallationStart>(HandleFontInstallationStart);
        Receive<ResponseFontInstallationFinish>(HandleFontInstallationFinish);
        // Start and state-change notices pass to the parent unchanged. Finish messages go through
        // their own handlers first.
        Receive<ResponseAssetSyncStart>(msg => Context.Parent.Tell(msg));
        Receive<ResponseAssetSyncFinish>(HandleResponseAssetSyncFinish);
        Receive<ResponseAssetStateChange>(msg => Context.Parent.Tell(msg));
        Receive<SendSyncErrorMessageToClient>(HandleSendSyncErrorMessageToClient);
        Receive<ResponseLocalAssetSyncFinish>(HandleLocalAssetSyncFinish);
        Receive<SyncAssetsDetailWithInstalledFontsInfo>(HandleSyncAssetsDetailWithInstalledFontsInfo);
        Receive<StartConsistencyFromOsToDbIfRequired>(HandleStartConsistencyFromOsToDbIfRequired);
        // A repeat initialise request can arrive once syncing has begun. It gets its own handler
        // here.
        Receive<RequestInitialiseSyncModule>(HandleInitialiseWhileAlreadyInitialised);
        // Must stay last. Akka tries handlers in the order they are registered, so this catches
        // every message not matched above, and those never reach Unhandled.
        ReceiveAny(Ignore);
    }

    /// <summary>
    /// Log lines of this actor through its Akka logger.
    /// </summary>
    private static class Logger
    {
        public static void Info(ILoggingAdapter logger, string format, params object[] args) => logger.Info(format, args);

        public static void Error(ILoggingAdapter logger, string format, params object[] args) => logger.Error(format, args);
    }
}
