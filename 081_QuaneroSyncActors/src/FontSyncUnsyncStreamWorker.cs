/*
 * Runs one SyncUnsync stream per start message and reports to its parent: a started notice first,
 * then a completion message carrying either the sink counts or the exception. The graph comes from
 * the injected orchestrator and runs on a materializer created for that message and disposed after
 * the awaited run. The graph receives the cancellation token supplied by the manager.
 */
using Akka.Actor;
using Akka.Event;
using Akka.Streams;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Interfaces;

namespace Quanero.Sync.Actors;

/// <summary>
/// Actor that runs a SyncUnsync stream processing job.
/// </summary>
public class FontSyncUnsyncStreamWorker : ReceiveActor
{
    private readonly IFontSyncUnsyncFlowOrchestrator _orchestrator;
    private readonly ILoggingAdapter _logger = Logging.GetLogger(Context);

    public FontSyncUnsyncStreamWorker(IFontSyncUnsyncFlowOrchestrator orchestrator)
    {
        _orchestrator = orchestrator;
        ReceiveAsync<StartSyncUnsyncStreamProcessing>(ExecuteStreamAsync);
    }

    private async Task ExecuteStreamAsync(StartSyncUnsyncStreamProcessing msg)
    {
        try
        {
            _logger.Info(
                "[SyncUnsyncStream] Started stream processing for UserId: {0}, RequestCreatedBefore: {1}",
                msg.UserId,
                msg.RequestCreatedBefore);

            // Sent before materializing, so the parent marks itself Running for the whole length
            // of the stream.
            Context.Parent.Tell(new SyncUnsyncWorkerStreamStarted());

            using var materializer = Context.System.Materializer();

            var sinkDetails = await _orchestrator.CreateRunnableGraph(
                    msg.UserId!,
                    msg.RequestCreatedBefore,
                    msg.CancellationToken)
                .Run(materializer);

            Context.Parent.Tell(new SyncUnsyncWorkerStreamCompleted
            {
                Success = true,
                SinkDetails = sinkDetails,
                Exception = null
            });

            _logger.Info(
                "[SyncUnsyncStream] Stream completed. Processed={0}, Synced={1}, Unsynced={2}",
                sinkDetails.ProcessedCount,
                sinkDetails.SyncedCount,
                sinkDetails.UnsyncedCount);
        }
        catch (Exception exception)
        {
            // Cancellation from StopSync is expected and logged at Info, while any other exception
            // is logged as an error. The parent is told in both cases, so its state leaves
            // Running.
            _logger.Log(GetLogLevelForException(exception), exception, "[SyncUnsyncStream] Stream failed");
            Context.Parent.Tell(new SyncUnsyncWorkerStreamCompleted
            {
                Success = false,
                SinkDetails = null,
                Exception = exception
            });
        }
    }

    private static LogLevel GetLogLevelForException(Exception exception)
    {
        return exception is OperationCanceledException ? LogLevel.InfoLevel : LogLevel.ErrorLevel;
    }
}
