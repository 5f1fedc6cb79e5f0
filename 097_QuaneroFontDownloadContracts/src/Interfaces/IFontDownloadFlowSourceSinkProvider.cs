/*
 * Provides the two ends of a lane's download stream: a source that emits batches of processing
 * items for one lane, and a sink whose materialized task returns the download counts.
 */
using Akka;
using Akka.Streams.Dsl;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontDownload.Contracts.Models;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.FontDownload.Contracts.Interfaces;

public interface IFontDownloadFlowSourceSinkProvider
{
    Source<IEnumerable<FontDownloadProcessingItem>, NotUsed> CreateSourceStream(DownloadLane lane, CancellationToken cancellationToken = default);
    Sink<IEnumerable<FontDownloadProcessingItem>, Task<FontDownloadStreamSinkDetails>> CreateSink();
}
