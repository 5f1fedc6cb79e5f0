/*
 * Builds a runnable Akka.Streams graph; nothing runs until it is materialized, which returns a
 * task of AuditStreamSinkDetails.
 */
using Akka.Streams.Dsl;
using Quanero.Audit.Contracts.Models;

namespace Quanero.Audit.Contracts.Interfaces;

public interface IAuditStreamOrchestrator
{
    IRunnableGraph<Task<AuditStreamSinkDetails>> CreateRunnableGraph(CancellationToken cancellationToken = default);
}
