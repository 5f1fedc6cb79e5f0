/*
 * Builds, without running, an Akka.Streams graph for one start-processing message; materializing
 * and running it yields a task that completes with sink details.
 */
using Akka;
using Akka.Streams;
using Akka.Streams.Dsl;
using Quanero.FontStorage.Contracts.Models;

namespace Quanero.FontStorage.Contracts.Interfaces;

public interface IFontStorageFlowOrchestrator
{
    IRunnableGraph<Task<FontStorageStreamSinkDetails>> CreateRunnableGraph(
        FontStorageStartProcessingMessage fontStorageStartProcessingMessage, CancellationToken cancellationToken = default);
}
