using Akka.Actor;
using Akka.Streams;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.FontDownload.Contracts.ActorMessages;
using Quanero.FontDownload.Contracts.Config;
using Quanero.FontDownload.Contracts.Interfaces;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.Sync.Actors;

/// <summary>
/// The font download actor (ActorRegistry.FontDownloadActor / FontDownloadPubSubHandler). It
/// stores AddFontDownloadRequest batches as pending requests and runs one download stream per lane
/// (IFontDownloadFlowOrchestrator) until the lane's queue is drained. As a pub/sub actor it hands
/// the streams' FontsDownloadStatusChanged on to the subscribed actors. Built through the Akka DI
/// resolver with no extra arguments.
/// </summary>
public class FontDownloadActor : PubSubActor, IWithTimers
{
    private const string CleanupTimerKey = "completed-font-download-requests-cleanup";

    private readonly IFontDownloadFlowOrchestrator _orchestrator;
    private readonly FontDownloadFlowConfig _config;
    private readonly IActorRef _crudDbActor;
    private readonly ActorMaterializer _materializer;
    private readonly Dictionary<DownloadLane, CancellationTokenSource> _runningLanes = new();
    /// <summary>
    /// Lanes that got new requests while their stream was running. The stream may already be past
    /// its last poll, so it is started once more when it completes.
    /// </summary>
    private readonly HashSet<DownloadLane> _lanesToRerun = new();
    /// <summary>
    /// This starts false, so lanes run after the stuck-request correction even before any
    /// StartFontDownload. While it is true, StartLane does nothing.
    /// </summary>
    private bool _stopped;

    public ITimerScheduler? Timers { get; set; }

    public FontDownloadActor(
        IActionActorWrapper actionActorWrapper,
        IActorDependencyResolver actorDependencyResolver,
        IFontDownloadFlowOrchestrator orchestrator,
        IOptions<FontDownloadFlowConfig> config) : base(actionActorWrapper)
    {
        _orchestrator = orchestrator;
        _config = config.Value;
        _crudDbActor = actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);
        _materializer = Context.Materializer();

        ReceiveAsync<AddFontDownloadRequest>(HandleAddFontDownloadRequest);
        Receive<StartStreamProcessing>(HandleStartStreamProcessing);
        Receive<WorkerStreamStarted>(message => Logger.Info("[DownloadStream] Stream started for lane {0}", message.Lane));
        Receive<WorkerStreamCompleted>(HandleWorkerStreamCompleted);
        Receive<StartFontDownload>(_ =>
        {
            // The flag is cleared before StartLane, which would otherwise return at once.
            _stopped = false;
            StartLane(DownloadLane.Interactive);
            StartLane(DownloadLane.Bulk);
            Sender.Tell(new StartFontDownloadResponse());
        });
        Receive<StopFontDownload>(_ =>
        {
            _stopped = true;
            // Pending reruns are dropped, so a stream that ends after the stop is not started
            // again.
            _lanesToRerun.Clear();
            foreach (var cts in _runningLanes.Values)
            {
                // Lanes stay in _runningLanes until their WorkerStreamCompleted arrives. A
                // StartFontDownload sent before then only marks them for rerun.
                cts.Cancel();
            }
            Sender.Tell(new StopFontDownloadResponse());
        });
        Receive<CleanupCompletedRequestsTick>(_ => CleanupCompletedRequests());
        Receive<CorrectFontDownloadRequestsStuckInProcessingResponse>(response =>
        {
            if (response.Exception != null)
            {
                Logger.Error(response.Exception, "[DownloadStream] Failed to correct requests stuck in processing");
            }
            // Requests left pending by an earlier run are picked up now.
            Self.Tell(new StartStreamProcessing { Lane = DownloadLane.Interactive, ImpactedLanes = [DownloadLane.Bulk] });
        });
        Receive<DeleteCompletedFontDownloadRequestsCreatedBeforeResponse>(response =>
        {
            if (response.Exception != null)
            {
                Logger.Error(response.Exception, "[DownloadStream] Failed to delete completed download requests");
            }
        });
    }

    protected override void PreStart()
    {
        base.PreStart();
        // Requests a crash left in Processing go back to Pending before the first stream runs.
        _crudDbActor.Tell(new CorrectFontDownloadRequestsStuckInProcessingMessage(), Self);
        // A setting of zero or below is raised to one hour, so 0 gives an hourly cleanup.
        var interval = TimeSpan.FromHours(Math.Max(1, _config.CompletedRequestCleanupIntervalHours));
        Timers?.StartPeriodicTimer(CleanupTimerKey, new CleanupCompletedRequestsTick(), interval, interval);
    }

    protected override void PostStop()
    {
        foreach (var cts in _runningLanes.Values)
        {
            cts.Cancel();
        }
        _runningLanes.Clear();
        base.PostStop();
    }

    private async Task HandleAddFontDownloadRequest(AddFontDownloadRequest message)
    {
        // Sender is captured before the await, so the reply goes to the original asker.
        var sender = Sender;
        // The request list is enumerated once; the count and the lane selection reuse the list.
        var requests = message.Requests.ToList();
        // An empty batch is answered as a success without a database call or any lane start.
        if (requests.Count == 0)
        {
            sender.Tell(new AddFontDownloadRequestResponse());
            return;
        }

        try
        {
            var response = await _crudDbActor.Ask<CreateFontDownloadRequestsResponse>(
                new CreateFontDownloadRequestsMessage(requests));
            // The reply goes out before any lane starts. After a failed store no lane is started.
            sender.Tell(new AddFontDownloadRequestResponse(response.Exception));
            if (response.Exception != null)
            {
                return;
            }
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "[DownloadStream] Failed to store {0} font download requests", requests.Count);
            sender.Tell(new AddFontDownloadRequestResponse(ex));
            return;
        }

        // Distinct gives one StartLane per lane, however many requests of that lane the batch
        // holds.
        foreach (var lane in requests.Select(r => r.Lane).Distinct())
        {
            StartLane(lane);
        }
    }

    private void HandleStartStreamProcessing(StartStreamProcessing message)
    {
        StartLane(message.Lane);
        foreach (var lane in message.ImpactedLanes)
        {
            StartLane(lane);
        }
    }

    private void StartLane(DownloadLane lane)
    {
        if (_stopped)
        {
            return;
        }

        // A lane never runs two streams at once. The set keeps a lane once, however many requests
        // arrive during the run.
        if (_runningLanes.ContainsKey(lane))
        {
            _lanesToRerun.Add(lane);
            return;
        }

        var cts = new CancellationTokenSource();
        _runningLanes[lane] = cts;
        Self.Tell(new WorkerStreamStarted { Lane = lane });
        // PipeTo turns the stream's result into a WorkerStreamCompleted sent to Self, so lane
        // state is changed only inside the actor.
        _orchestrator.CreateRunnableGraph(lane, cts.Token)
            .Run(_materializer)
            .PipeTo(Self,
                success: details => new WorkerStreamCompleted { Lane = lane, Success = true, SinkDetails = details },
                failure: ex => new WorkerStreamCompleted { Lane = lane, Success = false, Exception = ex });
    }

    private void HandleWorkerStreamCompleted(WorkerStreamCompleted message)
    {
        // The lane slot and its token source are freed first, so the StartLane below can start a
        // new stream.
        if (_runningLanes.Remove(message.Lane, out var cts))
        {
            cts.Dispose();
        }

        if (message.Success)
        {
            Logger.Info("[DownloadStream] Lane {0} done: processed {1}, succeeded {2}, failed {3}", message.Lane,
                message.SinkDetails?.ProcessedFontsCount, message.SinkDetails?.SuccessfulDownloadsCount,
                message.SinkDetails?.FailedDownloadsCount);
        }
        else
        {
            Logger.Error(message.Exception, "[DownloadStream] Lane {0} stream failed", message.Lane);
        }

        // A lane reruns at most once per completion; StartLane checks _stopped again.
        if (_lanesToRerun.Remove(message.Lane))
        {
            StartLane(message.Lane);
        }
    }

    private void CleanupCompletedRequests()
    {
        // With a retention of 30 days at 10:00 UTC, completed requests created before 10:00 thirty
        // days earlier are deleted. A retention of 0 deletes all completed requests.
        var cutoff = DateTimeOffset.UtcNow.AddDays(-_config.CompletedRequestRetentionDays);
        _crudDbActor.Tell(new DeleteCompletedFontDownloadRequestsCreatedBeforeMessage(cutoff), Self);
    }

    private sealed record CleanupCompletedRequestsTick;
}
