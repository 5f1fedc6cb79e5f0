using Akka;
using Akka.Streams.Dsl;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Audit.Contracts.Configuration;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.Audit.Contracts.Models;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Requests;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Audit.Services;

/// <summary>
/// The stages of one audit stream pass: claim waiting requests from the database batch by batch,
/// send each batch to the audit service, then remove the sent requests or mark them failed
/// (ApiFailed, retried by the maintenance actor, or MaxRetriesExceeded, removed by it).
/// </summary>
public sealed class AuditFlowsProvider : IAuditFlowsProvider
{
	private readonly IAuditRequestRepository _auditRequestRepository;
	private readonly IAuditTrackingService _auditTrackingService;
	private readonly IJsonParser _jsonParser;
	private readonly ILogger<AuditFlowsProvider> _logger;
	private readonly AuditConfig _config;

	public AuditFlowsProvider(
		IAuditRequestRepository auditRequestRepository,
		IAuditTrackingService auditTrackingService,
		IJsonParser jsonParser,
		IOptions<AuditConfig> options,
		ILogger<AuditFlowsProvider> logger)
	{
		_auditRequestRepository = auditRequestRepository;
		_auditTrackingService = auditTrackingService;
		_jsonParser = jsonParser;
		_logger = logger;
		_config = options.Value;
	}

	/// <summary>
	/// Claimed requests leave the Waiting state, so page 1 always holds the next batch. The source
	/// ends when nothing is waiting or the pass is cancelled.
	/// </summary>
	public Source<FontAuditBatch, NotUsed> CreateSource(CancellationToken cancellationToken = default) =>
		Source.Repeat(NotUsed.Instance)
			.TakeWhile(_ => !cancellationToken.IsCancellationRequested)
			.Select(_ => _auditRequestRepository.GetRequestsToProcess(new PaginationInput { Page = 1, PageSize = _config.BatchSize }))
			.TakeWhile(requests => requests.Count > 0)
			.Select(requests => new FontAuditBatch
			{
				RequestIds = requests.Select(r => r.Id).ToList(),
				Events = requests
					.Select(r => string.IsNullOrEmpty(r.EventPayload) ? null : _jsonParser.Deserialize<AuditEvent>(r.EventPayload))
					.Where(e => e is not null)
					.Select(e => e!)
					.ToList()
			});

	/// <summary>
	/// SelectAsync(1) allows one call to the audit service at a time and keeps batches in order.
	/// </summary>
	public Flow<FontAuditBatch, FontAuditBatch, NotUsed> CreateSendToAuditServiceFlow(CancellationToken cancellationToken = default) =>
		Flow.Create<FontAuditBatch>().SelectAsync(1, async batch =>
		{
			// A batch whose payloads were all empty or did not deserialize counts as sent, so its
			// requests are deleted without calling the service.
			var sent = batch.Events.Count == 0 || await _auditTrackingService.TrackAuditEvents(batch.Events);
			return batch with { Sent = sent };
		});

	public Flow<FontAuditBatch, FontAuditBatch, NotUsed> CreateUpdateDbFlow(CancellationToken cancellationToken = default) =>
		Flow.Create<FontAuditBatch>().Select(batch =>
		{
			foreach (var id in batch.RequestIds)
			{
				var request = _auditRequestRepository.GetById(id);
				// A request removed since it was claimed is skipped.
				if (request is null)
					continue;

				// On success every request in the batch is deleted, including those with an empty
				// payload.
				if (batch.Sent)
				{
					_auditRequestRepository.Delete(request);
					continue;
				}

				// A RetryCount of 2 becomes 3. With MaxRetryCount 3 the request is marked
				// MaxRetriesExceeded; with a higher limit it is marked ApiFailed.
				var retryCount = request.RetryCount + 1;
				// Id, payload, CreatedAt and CorrelationId are copied from the stored row. Only
				// status, error, retry count and attempt time change.
				_auditRequestRepository.Update(new AuditRequest(
					id: request.Id,
					eventPayload: request.EventPayload,
					status: RequestStatus.Failed,
					errCode: retryCount >= _config.MaxRetryCount ? AuditRequestErrorCode.MaxRetriesExceeded : AuditRequestErrorCode.ApiFailed,
					errMessage: "Audit service did not accept the events",
					retryCount: retryCount,
					createdAt: request.CreatedAt,
					lastAttemptAt: DateTime.UtcNow,
					correlationId: request.CorrelationId));
			}

			_logger.LogInformation("[AuditStream] Batch of {Count} requests {Outcome}", batch.RequestIds.Count, batch.Sent ? "sent" : "failed");
			return batch;
		});

	/// <summary>
	/// The counts are in requests, not events. Two batches of 50, one of them sent, give 100
	/// processed and 50 sent.
	/// </summary>
	public Sink<FontAuditBatch, Task<AuditStreamSinkDetails>> CreateSink() =>
		Sink.Aggregate<FontAuditBatch, AuditStreamSinkDetails>(
			new AuditStreamSinkDetails(),
			(details, batch) => details with
			{
				ProcessedCount = details.ProcessedCount + batch.RequestIds.Count,
				SentCount = details.SentCount + (batch.Sent ? batch.RequestIds.Count : 0)
			});
}
