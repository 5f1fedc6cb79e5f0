using Akka.Streams.Dsl;
using Quanero.Database.Contracts.Enums;
using Quanero.FontDownload.Contracts.Interfaces;
using Quanero.FontDownload.Contracts.Models;

namespace Quanero.FontDownload.Core;

/// <summary>
/// Chains the download stages for one lane: signed URLs, download, database write-back, font cache,
/// status notifications, audit events and logging. Keep.Right makes the graph's result the sink's
/// summary task.
/// </summary>
public class FontDownloadFlowOrchestrator(IFontDownloadFlowSourceSinkProvider sourceSinkProvider, IFontDownloadFlowProvider flowProvider) : IFontDownloadFlowOrchestrator
{
    private readonly IFontDownloadFlowSourceSinkProvider _sourceSinkProvider = sourceSinkProvider;
    private readonly IFontDownloadFlowProvider _flowProvider = flowProvider;

    public IRunnableGraph<Task<FontDownloadStreamSinkDetails>> CreateRunnableGraph(DownloadLane lane, CancellationToken cancellationToken = default)
    {
        var source = _sourceSinkProvider.CreateSourceStream(lane, cancellationToken);
        var sink = _sourceSinkProvider.CreateSink();
        return source
            .Via(_flowProvider.CreateFetchUrlsFlow())
            .Via(_flowProvider.CreateDownloadFlow(cancellationToken))
            .Via(_flowProvider.CreateDatabaseUpdateFlow())
            .Via(_flowProvider.CreateFontCacheUpdateFlow())
            .Via(_flowProvider.CreateFontDownloadNotificationsFlow())
            .Via(_flowProvider.CreateAnalyticsFlow())
            .Via(_flowProvider.CreateLoggingFlow())
            .ToMaterialized(sink, Keep.Right);
    }
}
