/*
 * Runs one audit stream at a time on behalf of its parent manager. On a start message it tells the
 * parent the run has begun, builds the orchestrator's runnable graph with the given cancellation
 * token, runs it with its materializer and reports completion with the sink details, or with the
 * exception if the run fails.
 */
using Akka.Actor;
using Akka.Event;
using Akka.Streams;

using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Audit.Contracts.Interfaces;

namespace Quanero.Audit.Actors;

public class AuditStreamWorker : ReceiveActor
{
	private readonly IAuditStreamOrchestrator _orchestrator;

	private readonly ActorMaterializer _materializer;

	private readonly ILoggingAdapter _logger = Context.GetLogger();

	public AuditStreamWorker
	(
		IAuditStreamOrchestrator orchestrator
	)
	{
		_orchestrator = orchestrator;

		_materializer = Context.Materializer();

		// ReceiveAsync keeps later start messages in the mailbox until the current run finishes.
		ReceiveAsync<StartAuditStreamProcessing>(
			msg => ExecuteStreamAsync(msg.CancellationToken)
		);
	}

	private async Task ExecuteStreamAsync(CancellationToken cancellationToken)
	{
		try
		{
			// Sent before the graph runs, so the parent hears about the start even when building
			// or running the graph throws.
			Context.Parent.Tell(new AuditWorkerStreamStarted());

			var auditStreamSinkDetails = await _orchestrator
				.CreateRunnableGraph(cancellationToken)
				.Run(_materializer);

			Context.Parent.Tell(new AuditWorkerStreamCompleted
			{
				Success = true,
				SinkDetails = auditStreamSinkDetails,
				Exception = null
			});

			_logger.Info(
				"[AuditStream] Completed ProcessedCount: {Count}",
				auditStreamSinkDetails.ProcessedCount
			);
		}
		catch (Exception ex)
		{
			// Any failure, including one caused by cancellation through the token, becomes an
			// unsuccessful completion report instead of crashing the actor.
			_logger.Error(
				ex,
				"[AuditStream] Stream Failed}"
			);

			Context.Parent.Tell(new AuditWorkerStreamCompleted
			{
				Success = false,
				SinkDetails = null,
				Exception = ex
			});
		}
	}
}
