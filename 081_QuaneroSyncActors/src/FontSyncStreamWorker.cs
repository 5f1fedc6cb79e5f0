/*
 * Runs the font registration stream built by the orchestrator with this actor's materializer, and
 * pauses local fonts sync in the installed fonts supervisor while it runs. The parent receives
 * WorkerStreamStarted once per request and exactly one WorkerStreamCompleted, whether the run
 * succeeds, is cancelled or fails for the last time. A failed run is retried up to
 * MaxStreamRestartAttempts more times, a cancelled run is not retried, and after each failure or
 * cancellation the database actor is asked to correct stuck activation requests.
 */
using Akka.Actor;
using Akka.Event;
using Akka.Streams;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.InstalledFonts.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Interfaces;

namespace Quanero.Sync.Actors;

public class FontSyncStreamWorker : ReceiveActor
{
    private readonly ILoggingAdapter _logger = Logging.GetLogger(Context);
    private readonly IFontRegistrationFlowOrchestrator _orchestrator;
    private readonly IActorRef _installedFontsSupervisor;
    private readonly IActorRef _crudDbActorRef;
    private readonly int _maxStreamRestartAttempts;
    private readonly ActorMaterializer _materializer;

    public FontSyncStreamWorker(
        IFontRegistrationFlowOrchestrator orchestrator,
        IActorDependencyResolver actorDependencyResolver,
        IOptions<SyncConfig> config)
    {
        _orchestrator = orchestrator;
        _installedFontsSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.InstalledFontsSupervisor);
        _crudDbActorRef = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CRUDDatabaseActor);
        _maxStreamRestartAttempts = config.Value.MaxStreamRestartAttempts;
        _materializer = Context.Materializer();

        ReceiveAsync<StartStreamProcessing>(msg => ExecuteStreamAsync(msg.CancellationToken));
    }

    private async Task ExecuteStreamAsync(CancellationToken cancellationToken)
    {
        try
        {
            // Local sync stays halted across all attempts; the finally block resumes it on every
            // exit path, and PostStop resumes it if the actor stops mid-run.
            _installedFontsSupervisor.Tell(new HaltLocalFontsSync());

            var restartAttempt = 0;

            // With MaxStreamRestartAttempts of 2, attempts 0, 1 and 2 run, so the stream is tried
            // three times in all.
            while (restartAttempt <= _maxStreamRestartAttempts)
            {
                try
                {
                    // Sent only on the first attempt, so the parent sees one start per request.
                    if (restartAttempt == 0)
                    {
                        _logger.Info("[SyncStream] Started Sync Stream");
                        Context.Parent.Tell(new WorkerStreamStarted());
                    }

                    // A new graph is built for each attempt, all sharing the caller's cancellation
                    // token.
                    var runnableGraph = _orchestrator.CreateRunnableGraph(cancellationToken);
                    var sinkDetails = await runnableGraph.Run(_materializer);

                    Context.Parent.Tell(new WorkerStreamCompleted
                    {
                        Success = true,
                        SinkDetails = sinkDetails,
                        Exception = null
                    });

                    _logger.Info("[SyncStream] Sync Stream Completed ProcessedCount: {Count}", sinkDetails.ProcessedFontsCount);
                    return;
                }
                catch (OperationCanceledException ex)
                {
                    _logger.Warning(ex, "[SyncStream] Sync stream was cancelled");
                    // Cancellation reports failure with no exception and ends without a retry.
                    Context.Parent.Tell(new WorkerStreamCompleted
                    {
                        Success = false,
                        SinkDetails = null,
                        Exception = null
                    });

                    CorrectStuckFontActivationRequests();
                    return;
                }
                catch (Exception ex) when (ex is not OperationCanceledException)
                {
                    // Logged as one-based counts, for example attempt 1/3 when two restarts are
                    // allowed.
                    _logger.Error(ex, "[SyncStream] Sync stream failed on attempt {0}/{1}",
                        restartAttempt + 1, _maxStreamRestartAttempts + 1);

                    // The correction is requested after every failed attempt, before deciding
                    // whether to retry.
                    CorrectStuckFontActivationRequests();

                    // Only the last failure is reported to the parent, and it carries the
                    // exception.
                    if (restartAttempt >= _maxStreamRestartAttempts)
                    {
                        Context.Parent.Tell(new WorkerStreamCompleted
                        {
                            Success = false,
                            SinkDetails = null,
                            Exception = ex
                        });

                        return;
                    }

                    restartAttempt++;
                }
            }
        }
        finally
        {
            _installedFontsSupervisor.Tell(new ResumeLocalFontsSync());
        }
    }

    protected override void PostStop()
    {
        _installedFontsSupervisor.Tell(new ResumeLocalFontsSync());
        base.PostStop();
    }

    private void CorrectStuckFontActivationRequests()
    {
        // Fire-and-forget; the worker does not wait for the correction to finish.
        _crudDbActorRef.Tell(new CorrectStuckFontActivationRequestsMessage());
    }
}
