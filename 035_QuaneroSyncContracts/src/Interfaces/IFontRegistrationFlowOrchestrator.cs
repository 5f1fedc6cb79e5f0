/*
 * Exposes one factory for a runnable Akka.NET stream graph whose materialized value is a task of
 * StreamSinkDetails.
 */
using Akka.Streams.Dsl;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.Interfaces;

public interface IFontRegistrationFlowOrchestrator
{
    IRunnableGraph<Task<StreamSinkDetails>> CreateRunnableGraph(
        CancellationToken cancellationToken = default);
}
