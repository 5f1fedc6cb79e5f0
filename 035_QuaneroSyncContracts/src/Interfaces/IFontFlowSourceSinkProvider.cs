/*
 * The two ends of a batch stream: a Source of FontRegistrationBatch that takes an optional token,
 * and a Sink whose materialized task yields StreamSinkDetails.
 */
using Akka.Streams.Dsl;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.Interfaces;

public interface IFontFlowSourceSinkProvider
{
    Source<FontRegistrationBatch, Akka.NotUsed> CreateSourceStream(
        CancellationToken cancellationToken = default);

    Sink<FontRegistrationBatch, Task<StreamSinkDetails>>
        CreateSink();
}
