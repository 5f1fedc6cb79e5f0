/*
 * Declares the stages of an Akka.NET stream that moves batches of ProcessingAssetDetail from a
 * source, through flows that each take and return a batch, into a sink. Init takes the actor
 * references, the app data path and the user id. The stage methods take at most a cancellation
 * token or an analytics event name.
 */
using Akka;
using Akka.Actor;
using Akka.Streams.Dsl;
using Quanero.Sharable.Common.DataModal.Analytics;
using Quanero.Sync.Model;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Quanero.Sync.Helper
{
    public interface ISyncUnsyncAkkaStreamHelper
    {
        void Init(
            IActorRef dbActorRef,
            IActorRef graphQlActorRef,
            IActorRef downloadActorRef,
            IActorRef fontIOIpcClientActorRef,
            IActorRef activationDeactivationActorRef,
            IActorRef actorToNotify,
            IActorRef analyticsSupervisorActorRef,
            IActorRef fileIOActor,
            string appDataPath,
            string globalUserId);
        /// <summary>
        /// The source and CreateRequestFontDownloadFlow each take their own cancellation token, so
        /// the caller supplies both.
        /// </summary>
        Source<IEnumerable<ProcessingAssetDetail>, NotUsed> CreateSource(CancellationToken cancellationToken);
        /// <summary>
        /// Input and output types are the same, so this flow fits between any two stages.
        /// </summary>
        Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed> CreateAnalyticFlow(AnalyticsEventName eventName);
        Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed> CreateGetRemoteDataFlow();
        Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed> CreateGetDownloadSignedUrlFlow();
        Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed> CreateRequestFontDownloadFlow(CancellationToken token);
        Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed> CreatePostDownloadWorkFlow();
        Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed> CreateFontConflictCheckFlow();
        /// <summary>
        /// The sink materializes a Task&lt;SinkDetails&gt; rather than NotUsed, which gives the
        /// caller who runs the graph something to await.
        /// </summary>
        Sink<IEnumerable<ProcessingAssetDetail>, Task<SinkDetails>> CreateProcessingAssetSink();
    }
}
