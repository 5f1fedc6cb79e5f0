using Akka.Actor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.InstalledFontsInfo;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.InstalledFontsInfo;
using Quanero.Sharable.Common.Message;

namespace Quanero.InstalledFontsInfo;

public partial class InstalledFontsInfoSupervisorActor
{
    /// <summary>
    /// The worker runs a request: its results go to the parent, new requests are queued, and a hold
    /// only takes effect once the worker has finished.
    /// </summary>
    private void Processing()
    {
        Receive<ResponseLocalAssetList>(HandleResponseAssetLocalList);
        Receive<ResponseLocalAssetSyncStart>(msg => Context.Parent.Tell(msg));
        Receive<ResponseLocalAssetSyncFinish>(HandleSyncFinish);
        Receive<ForwardMessage<FontIOCrashedRequestMessage>>(HandleFontIoCrash);
        Receive<RefreshAssetLocalList>(QueueRefreshAssetList);
        Receive<AssetLocalListRequest>(QueueLocalListRequest);
        Receive<InstalledAssetStateChange>(HandleInstalledAssetStateChangeMessage);
        Receive<HoldProcessing>(msg =>
        {
            HandleHoldProcessing(msg);
            currentState = Enums.InstalledFontsInfoSupervisorState.Hold;
        });
        Receive<ResumeProcessing>(StartScheduledResumeProcessing);
        Receive<ResumeProcessingAfterDelay>(HandleResumeProcessing);
        ReceiveAny(Ignore);
    }

    /// <summary>
    /// Paused: requests are queued until a ResumeProcessing, 30 seconds after which they are
    /// replayed.
    /// </summary>
    private void Hold()
    {
        Receive<RefreshAssetLocalList>(QueueHeldRefreshAssetList);
        Receive<AssetLocalListRequest>(QueueHeldLocalListRequest);
        Receive<InstalledAssetStateChange>(HandleInstalledAssetStateChangeMessage);
        Receive<HoldProcessing>(HandleHoldProcessing);
        Receive<ResumeProcessing>(StartScheduledResumeProcessing);
        Receive<ResumeProcessingAfterDelay>(HandleResumeProcessing);
        ReceiveAny(Ignore);
    }
}
