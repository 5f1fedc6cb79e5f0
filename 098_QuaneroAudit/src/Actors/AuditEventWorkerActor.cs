/*
 * Turns each batch of incoming audit events into stored audit requests. A case-insensitive block
 * list drops events by operation. Each remaining event gets a context snapshot if it has none, is
 * serialized to JSON and wrapped in a waiting request. All requests from one message are written
 * in a single bulk call to the CRUD database actor.
 */
using Akka.Actor;
using Akka.Event;

using Microsoft.Extensions.Options;

using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Audit.Contracts.Configuration;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.Audit.Contracts.Models;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Audit.Actors;

public sealed class AuditEventWorkerActor : ReceiveActor
{
	private readonly IAuditContextService _contextService;

	private readonly IJsonParser _jsonParser;

	private readonly IActorRef _crudDbActor;

	/// <summary>
	/// Built from configuration with OrdinalIgnoreCase, so an operation differing only in letter
	/// case is still blocked; a missing list gives an empty set that blocks nothing.
	/// </summary>
	private readonly HashSet<string> _blockedOperations;

	private readonly ILoggingAdapter _logger = Context.GetLogger();

	public AuditEventWorkerActor
	(
		IAuditContextService contextService,
		IJsonParser jsonParser,
		IActorDependencyResolver actorDependencyResolver,
		IOptions<AuditConfig> options
	)
	{
		_contextService = contextService;
		_jsonParser = jsonParser;
		_crudDbActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDbActor);
		_blockedOperations = new HashSet<string>
		(
			options.Value.BlockedOperations ?? new List<string>(),
			StringComparer.OrdinalIgnoreCase
		);

		ReceiveAsync<AuditActorMessages.SendAuditEvent>(HandleSendAuditEvent);
	}

	/// <summary>
	/// For example, three events with one blocked operation produce one bulk message holding two
	/// requests. Because the handler is registered with ReceiveAsync, the next batch waits until
	/// the database reply arrives.
	/// </summary>
	private async Task HandleSendAuditEvent(AuditActorMessages.SendAuditEvent message)
	{
		var auditRequestsToBeProcessed = new List<AuditRequest>();

		foreach (var auditEvent in message.Events)
		{
			if (_blockedOperations.Contains(auditEvent.Operation))
			{
				_logger.Info("Skipping blocked audit operation {Operation}", auditEvent.Operation);
				continue;
			}

			// The snapshot is only taken when the event arrived without one, so a context captured
			// by the sender is kept.
			auditEvent.CapturedContext ??= _contextService.CreateSnapshot();

			var serializedEvent = Serialize(auditEvent);

			auditRequestsToBeProcessed.Add(
				item: new AuditRequest(
					id: Guid.NewGuid().ToString(),
					eventPayload: serializedEvent,
					status: RequestStatus.Waiting,
					errCode: AuditRequestErrorCode.None,
					errMessage: string.Empty,
					retryCount: 0,
					createdAt: DateTime.UtcNow,
					correlationId: auditEvent.XCorrelationId
				)
			);
		}

		// When every event was blocked or the batch was empty, nothing is sent to the database.
		if (auditRequestsToBeProcessed.Count == 0)
		{
			return;
		}

		var bulkCreateAuditRequestsMessage = new BulkCreateEntityMessage<AuditRequest>
		{
			DbId = DbId.UnifiedDb,
			Entities = auditRequestsToBeProcessed
		};

		// The reply is awaited so batches are stored one at a time, but its contents are not
		// inspected.
		await _crudDbActor.Ask<BulkCreateEntityResponse<AuditRequest>>(bulkCreateAuditRequestsMessage);
	}

	/// <summary>
	/// A serialization failure is logged and yields an empty string, and the caller still stores a
	/// request with that empty payload.
	/// </summary>
	private string Serialize(AuditEvent auditEvent)
	{
		try
		{
			return _jsonParser.Serialize(obj: auditEvent);
		}
		catch (Exception ex)
		{
			_logger.Error(
				ex,
				"Error while serializing event"
			);

			return string.Empty;
		}
	}
}
