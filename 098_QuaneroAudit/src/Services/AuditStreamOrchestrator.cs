using Akka.Streams.Dsl;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.Audit.Contracts.Models;

namespace Quanero.Audit.Services;

/// <summary>
/// Joins the audit stages into one graph: source, send, database update, sink.
/// </summary>
public sealed class AuditStreamOrchestrator : IAuditStreamOrchestrator
{
	private readonly IAuditFlowsProvider _flowsProvider;

	public AuditStreamOrchestrator(IAuditFlowsProvider flowsProvider)
	{
		_flowsProvider = flowsProvider;
	}

	/// <summary>
	/// The database update follows the send so it sees Sent. Keep.Right keeps the sink's task,
	/// which yields the totals once the source ends.
	/// </summary>
	public IRunnableGraph<Task<AuditStreamSinkDetails>> CreateRunnableGraph(CancellationToken cancellationToken = default) =>
		_flowsProvider.CreateSource(cancellationToken)
			.Via(_flowsProvider.CreateSendToAuditServiceFlow(cancellationToken))
			.Via(_flowsProvider.CreateUpdateDbFlow(cancellationToken))
			.ToMaterialized(_flowsProvider.CreateSink(), Keep.Right);
}
