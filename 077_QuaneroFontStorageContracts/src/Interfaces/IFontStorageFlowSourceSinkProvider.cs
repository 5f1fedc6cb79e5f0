/*
 * Supplies the two ends of a stream of processing batches: a source created per user ID and a sink
 * whose materialized task yields the run's details.
 */
using Akka;
using Akka.Streams.Dsl;
using Quanero.FontStorage.Contracts.Models;

namespace Quanero.FontStorage.Contracts.Interfaces;

public interface IFontStorageFlowSourceSinkProvider
{
    Source<FontStorageProcessingBatch, NotUsed> CreateSourceStream(
        string userId,
        CancellationToken cancellationToken = default);
    Sink<FontStorageProcessingBatch, Task<FontStorageStreamSinkDetails>> CreateSink();
}
