/*
 * Buffers asset state changes and sends them on in batches through the IPC client actor. Each
 * ResponseAssetStateChange adds its assets to a queue and starts a repeating CleanQueue timer if
 * none is running. Each tick takes up to ListSize assets, serializes them to JSON, and sends them
 * as "AssetStateUpdate". A tick that finds the queue empty cancels the timer. The interval and
 * batch size come from the sync configuration.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using ObleZo.HLS.Actors.Messages;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.DataModal.Configurations.Sync;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Sharable.Common.Interface;
using Newtonsoft.Json;

namespace ObleZo.HLS.Actors.Service
{
    public class UIStateSupervisor : ReceiveActor
    {
        public UIStateSupervisor(IAppConfigManager appConfigManager, IActorRef ipcClientActor)
        {
            SyncConfigOptions syncConfigOptions = appConfigManager.GetSyncConfigOptions();
            this.ipcClientActor = ipcClientActor;
            // SyncIntervalForUI is read as milliseconds between ticks.
            Interval = TimeSpan.FromMilliseconds(syncConfigOptions.SyncIntervalForUI);
            ListSize = syncConfigOptions.SyncBatchSizeForUI;

            Receive<ResponseAssetStateChange>(HandleResponseAssetStateChange);
            Receive<CleanQueue>(HandleCleanQueue);
        }

        private void HandleCleanQueue(CleanQueue e)
        {
            logger.Info("Message Received To Clean AssetsUpdate NotificationQueue");

            IEnumerable<AssetDetails> assetListSent = assetsDetailsList.Take(ListSize);
            // If ListSize is 0 or less, Take yields nothing here, so the timer stops and the queue
            // is never sent.
            if (!assetListSent.Any())
            {
                StopScheduler();
                return;
            }

            // assetListSent keeps the earlier sequence, so this reassignment does not change what
            // is serialized below. Example: 25 queued with ListSize 10 sends 10, 10 and 5, and the
            // fourth tick stops the timer.
            assetsDetailsList = assetsDetailsList.Skip(ListSize);

            string assetStateList = JsonConvert.SerializeObject(assetListSent);
            var sendMsgToBridge = new SendMessageToServer("AssetStateUpdate", assetStateList);
            ipcClientActor.Tell(sendMsgToBridge);
        }

        private void HandleResponseAssetStateChange(ResponseAssetStateChange assetStateChange)
        {
            // Concat and Skip are lazy, so the queue is a growing chain of deferred sequences over
            // the lists each message supplied.
            assetsDetailsList = assetsDetailsList.Concat(assetStateChange.AssetList);
            StartScheduler();
        }

        private void StartScheduler()
        {
            // Keeps at most one timer running, no matter how many changes arrive.
            if (cancelable is not null)
                return;

            logger.Info("Start Scheduler To Send Asset update Message To UI");
            // The zero initial delay makes the first batch go out at once.
            cancelable = Context.System.Scheduler.ScheduleTellRepeatedlyCancelable(InitialDelay, Interval, Self, new CleanQueue(), Self);
        }

        private void StopScheduler()
        {
            logger.Info("Stopping Scheduler");
            cancelable?.Cancel();
            // Clearing the handle lets the next state change start a new timer.
            cancelable = null;
        }
        public static Props GetProps(ActorSystem actorSystem, IActorRef ipcClientActor)
        {
            // The IPC client actor is passed as an explicit constructor argument, while the config
            // manager comes from dependency resolution.
            return DependencyResolver.For(actorSystem).Props<UIStateSupervisor>(ipcClientActor);
        }

        #region private 

        private readonly TimeSpan InitialDelay = TimeSpan.FromMilliseconds(0);
        private readonly TimeSpan Interval;
        private readonly int ListSize;
        private readonly IActorRef ipcClientActor;
        private readonly ILoggingAdapter logger = Akka.Event.Logging.GetLogger(Context);
        private IEnumerable<AssetDetails> assetsDetailsList = new List<AssetDetails>();

        /// <summary>
        /// A private tick message that the timer sends to this actor.
        /// </summary>
        internal class CleanQueue
        {
        }

        private ICancelable cancelable;

        #endregion
    }
}
