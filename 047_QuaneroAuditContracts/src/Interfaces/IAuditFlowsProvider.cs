/*
 * Supplies Akka.Streams stages over FontAuditBatch items: a source, two flows and a sink whose
 * materialized task yields AuditStreamSinkDetails.
 */
using Akka;
using Akka.Streams.Dsl;
using Quanero.Audit.Contracts.Models;

namespace Quanero.Audit.Contracts.Interfaces;

public interface IAuditFlowsProvider
{
    Source<FontAuditBatch, NotUsed> CreateSource(CancellationToken cancellationToken = default);
    /// <summary>
    /// Both flows take and emit FontAuditBatch, so either can sit between the source and the sink.
    /// </summary>
    Flow<FontAuditBatch, FontAuditBatch, NotUsed> CreateSendToAuditServiceFlow(CancellationToken cancellationToken = default);
    Flow<FontAuditBatch, FontAuditBatch, NotUsed> CreateUpdateDbFlow(CancellationToken cancellationToken = default);
    Sink<FontAuditBatch, Task<AuditStreamSinkDetails>> CreateSink();
}
