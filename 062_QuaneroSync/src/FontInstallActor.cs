/*
 * Runs a font installation pass as an Akka stream for each StartFontInstallationMessage and
 * reports the result to the parent actor. The injected helper is initialised once in the
 * constructor with the collaborating actor refs, then builds every stage: a source from the
 * message token, a download flow chained from remote data, signed URL and download request flows,
 * then conflict check, post-download work and analytics flows, ending in a sink that yields
 * SinkDetails. When the stream completes, the handler logs performance and installed counts,
 * clears the cache under appDataPath and sends ResponseInstallFinish with the processed count and
 * elapsed seconds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akka;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Streams;
using Akka.Streams.Dsl;
using Quanero.Sharable.Commmon.Interface;
using Quanero.Sharable.Common;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.Constants;
using Quanero.Sharable.Common.DataModal.Analytics;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.ProcessLogger;
using Quanero.Sharable.Common.Utils;
using Quanero.Sync.Helper;
using Quanero.Sync.Model;
using System.IO.Abstractions;
using Akka.Event;
using Action = System.Action;

namespace Quanero.Sync
{
  public class FontInstallActor:ReceiveActor
  {
    private readonly string appDataPath;
    private readonly ISyncUnsyncAkkaStreamHelper syncUnsyncAkkaStreamHelper;
    private readonly IFileManager fileManager;
    private readonly IPerformanceLogHelper performanceLogHelper;
    private readonly ILoggingAdapter logger = Context.GetLogger();
    private const String FontDirectoryName = ".Fonts";

    public FontInstallActor(IPerformanceLogHelper performanceLogHelper,IFileManager fileManager,ISyncUnsyncAkkaStreamHelper syncUnsyncAkkaStreamHelper ,IFileSystem fileSystem,
     IActorRef dbActor, IActorRef graphQlActor, IActorRef downloadActor, IActorRef fontIOIpcClientActorRef,
     IActorRef activationDeactivationActorRef,IActorRef analyticsSupervisorActorRef ,IActorRef fileIOActor,
     String appDataPath,String globalUserId)
    {
      this.appDataPath = appDataPath;
      this.syncUnsyncAkkaStreamHelper = syncUnsyncAkkaStreamHelper;
      this.fileManager = fileManager;
      this.performanceLogHelper = performanceLogHelper;
      // Init runs before any message is handled, so every stream built later in
      // HandleFontInstallOperation works with these refs and paths; Context.Parent is passed among
      // them.
      syncUnsyncAkkaStreamHelper.Init(dbActor, graphQlActor, downloadActor, fontIOIpcClientActorRef, activationDeactivationActorRef, Context.Parent,analyticsSupervisorActorRef,fileIOActor,appDataPath,globalUserId);
      // ReceiveAsync suspends the mailbox until the returned task completes, so a second
      // StartFontInstallationMessage waits until the current run, including its reply to the
      // parent, has finished.
      ReceiveAsync<StartFontInstallationMessage>(HandleFontInstallOperation);
    }


    private async Task HandleFontInstallOperation(StartFontInstallationMessage msg)
    {
      // Local start time, used for both elapsed-time replies and the install log entry.
      DateTime start = DateTime.Now;
      //Sink Details
      SinkDetails sinkDetails = null;
      double duration;
      //Processed Fonts
      Source<IEnumerable<ProcessingAssetDetail>, NotUsed> queryInteractionSource;
      Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed> downLoadHandlerFlow =
        null;
      Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed> fontConflictCheckFlow =
        null;
      Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed> unSyncInstall = null;
      Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed>
        communicationRateActivateByUserid = null;
      Sink<IEnumerable<ProcessingAssetDetail>, Task<SinkDetails>> resultSink;
      try
      {
        // A materializer taken from Context ties the running stream stages to this actor, so they
        // stop if the actor stops.
        ActorMaterializer materializer = Context.Materializer();
        // The message token is handed to both this source and the download request flow below.
        queryInteractionSource = syncUnsyncAkkaStreamHelper.CreateSource(msg.Token);
        //Flow
        downLoadHandlerFlow = syncUnsyncAkkaStreamHelper.CreateGetRemoteDataFlow()
          .Via(syncUnsyncAkkaStreamHelper.CreateGetDownloadSignedUrlFlow())
          .Via(syncUnsyncAkkaStreamHelper.CreateRequestFontDownloadFlow(msg.Token));
        fontConflictCheckFlow = syncUnsyncAkkaStreamHelper.CreateFontConflictCheckFlow();
        unSyncInstall = syncUnsyncAkkaStreamHelper.CreatePostDownloadWorkFlow();
        communicationRateActivateByUserid = syncUnsyncAkkaStreamHelper.CreateAnalyticFlow(AnalyticsEventName.ProcessFontFinish);

        //Sink
        resultSink = syncUnsyncAkkaStreamHelper.CreateProcessingAssetSink();
        // Each Async boundary puts the next stage on its own actor, so a batch can be downloading
        // while an earlier one is checked or installed. The order matters: each stage works on
        // what the stage before produced, and conflicts are checked once the files are present.
        Task<SinkDetails> task =
          queryInteractionSource.Async().Via(downLoadHandlerFlow)
            .Async()
            .Via(fontConflictCheckFlow)
            .Async()
            .Via(unSyncInstall)
            .Async()
            .Via(communicationRateActivateByUserid)
            .Async()
            .RunWith(resultSink, materializer);
        // Completes when the sink finishes; if any stage fails, the await throws and control goes
        // to the catch block.
        sinkDetails = await task;
        // LogFontDetail is static, so this count is visible process-wide, and it is read again for
        // the install log just below.
        LogFontDetail.InstallerNoOfFontsProcessed = sinkDetails.ProcessedFontsCount;
        performanceLogHelper.LogInfoForInstallerPerformance(msg.Token, LogConstant.FontUnSyncInstallComplete);
        await new InstallProcessLogger()
          .LogInstalledFonts(LogConstant.FontUnSyncInstallComplete, LogConstant.SystemText, start,
            LogFontDetail.InstallerNoOfFontsProcessed, msg.Token, "");
        // The cache is cleared only on this success path; after a failure its files stay in place.
        fileManager.DeleteFilesInCache(appDataPath);
        Akka.Event.Logging.GetLogger(Context).Info("UnSync Installation for {0} - {1} finished", msg.Token,
          sinkDetails.ProcessedFontsCount);
        // Elapsed seconds as a fraction, e.g. a start at 10:00:00.0 and an end at 10:00:42.5 give
        // 42.5.
        duration = (DateTime.Now - start).TotalSeconds;
        Context.Parent.Tell(new ResponseInstallFinish(msg.Token, sinkDetails.ProcessedFontsCount, duration));
      }
      catch (Exception ex)
      {
        // The exception is logged and swallowed, so the actor is not restarted; a ResponseInstallFinish
        // is still sent so the supervisor can leave Installing or WaitingToStartInstallation.
        logger.Error(ex, "exception in Font Install(UnSync) Actor");
        duration = (DateTime.Now - start).TotalSeconds;
        // The count is reported as zero even if some batches had been processed before the
        // failure.
        Context.Parent.Tell(new ResponseInstallFinish(msg.Token, 0, duration));
      }
    }

    protected override void PostStop()
    {
      logger.Info("Font Install Actor Stopped");
      base.PostStop();
    }

    protected override void PreRestart(Exception reason, object message)
    {
      logger.Error(reason, "Fontnstall Actor is going to restart");
      base.PreRestart(reason, message);
    }

    /// <summary>
    /// The DI resolver supplies the constructor's service parameters from the container and fills
    /// the actor ref and string parameters from these arguments.
    /// </summary>
    public static Props GetProps(ActorSystem actorSystem, IActorRef dbActorRef, IActorRef graphQlActor,
      IActorRef downloadActor, IActorRef fontIOIpcClientActorRef, IActorRef activationDeactivationActorRef,IActorRef analyticsSupervisorActorRef, IActorRef fileIOActor, string appDataPath, string globalUserId)
    {
      return (DependencyResolver.For(actorSystem)).Props<FontInstallActor>(dbActorRef, graphQlActor, downloadActor,
        fontIOIpcClientActorRef, activationDeactivationActorRef,analyticsSupervisorActorRef,fileIOActor, appDataPath, globalUserId);
    }
  }
}
