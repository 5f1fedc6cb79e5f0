/*
 * Keeps stored audit requests tidy on a timer. On start it asks the CRUD database actor once to
 * correct requests stuck in processing, then schedules a repeating message to itself that triggers
 * a reset of failed requests and cleanup of completed ones. The schedule is cancelled when the
 * actor stops.
 */
using Akka.Actor;
using Akka.Event;

using Microsoft.Extensions.Options;

using Quanero.Audit.Contracts.Configuration;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Audit.Actors;

public class AuditRequestMaintenanceActor : ReceiveActor
{
	/// <summary>
	/// Private message type, so only this actor's own scheduler can trigger maintenance.
	/// </summary>
	private sealed record RunPeriodicMaintenance;

	private readonly IActorRef _crudDbActor;

	private readonly AuditConfig _config;

	/// <summary>
	/// Held so PostStop can cancel the repeating schedule; without that, ticks would keep going to
	/// a stopped actor.
	/// </summary>
	private ICancelable? _retrySchedule;

	private readonly ILoggingAdapter _logger = Context.GetLogger();

	public AuditRequestMaintenanceActor
	(
		IActorDependencyResolver actorDependencyResolver,
		IOptions<AuditConfig> options
	)
	{
		_crudDbActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDbActor);
		_config = options.Value;

		ReceiveAsync<RunPeriodicMaintenance>(_ => RunPeriodicMaintenanceAsync());
	}

	protected override void PreStart()
	{
		base.PreStart();

		// Started before the schedule is created; its task is not awaited here.
		CorrectStuckProcessingOnceAsync();

		var intervalMinutes = _config.RetryIntervalMinutes;

		// A zero initial delay runs the first maintenance pass right away; later passes follow
		// every RetryIntervalMinutes, so 5 gives one pass every five minutes.
		_retrySchedule = Context.System.Scheduler.ScheduleTellRepeatedlyCancelable(
			initialDelay: TimeSpan.Zero,
			interval: TimeSpan.FromMinutes(intervalMinutes),
			receiver: Self,
			message: new RunPeriodicMaintenance(),
			sender: Self
		);
	}

	protected override void PostStop()
	{
		_retrySchedule?.Cancel();

		base.PostStop();
	}

	private async Task CorrectStuckProcessingOnceAsync()
	{
		await _crudDbActor.Ask<CorrectAuditRequestsStuckInProcessingStateResponse>
		(
			new CorrectAuditRequestsStuckInProcessingStateMessage()
		);
	}

	private async Task RunPeriodicMaintenanceAsync()
	{
		var result = await _crudDbActor.Ask<ResetFailedAuditRequestsAndCleanupCompletedResponse>
		(
			new ResetFailedAuditRequestsAndCleanupCompletedMessage()
		);

		// On failure only the error is logged and the counts are not reported.
		if (result.Exception is not null)
		{
			_logger.Error(
				result.Exception,
				"[AuditMaintenance] Reset/cleanup failed"
			);

			return;
		}

		_logger.Info(
			"[AuditMaintenance] Reset {ResetCount} failed requests, removed {RemovedCount} completed/exhausted",
			result.ResetCount,
			result.RemovedCount
		);
	}
}
